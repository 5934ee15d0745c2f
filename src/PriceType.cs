/// <summary>
/// Ways an item can be paid for, including watching a video ad.
/// </summary>
public enum PriceType
{
	Token = 0,
	Coin = 1,
	RealMoney = 2,
	VideoAD = 3
}
