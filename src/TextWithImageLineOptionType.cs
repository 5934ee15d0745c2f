/// <summary>
/// Option kinds for a text line with images: color, size limit, font size and image size.
/// </summary>
public enum TextWithImageLineOptionType
{
    SetColor = 0,
    BackToDefaultColor = 1,
    MaxSize = 2,
    FontSize = 3,
    ImageSize = 4
}
