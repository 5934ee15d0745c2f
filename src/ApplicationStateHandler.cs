/*
 * Logs device details and which texture formats the device does and does not support, then starts
 * the AdColony singleton when the platform settings enable it. OnStart does both, in that order;
 * the quit and pause hooks have empty bodies. ApplicationStateManager calls all three from its own
 * Unity callbacks.
 */
using RalroRo.Advertise;
using System.Text;
using UnityEngine;

public class ApplicationStateHandler
{
    public static void OnStart()
    {
        AndroidFeatures();

        // The && stops early, so AdColony.ReceivesCallback is only asked when the platform flag is
        // on, and Init runs only when both are true.
        if (RalroRo.Settings.Platform.PlatformSettings.Instance.AdColony && AdColony.ReceivesCallback())
        {
            RalroRoSingleton<AdColony>.Init();
        }
    }

    public static void OnApplicationQuit()
    {
    }
    

    public static void OnApplicationPause(bool paused)
    {
    }

    private static void AndroidFeatures()
    {
        // Enum.GetValues gives every declared value of TextureFormat, so both loops below walk the
        // same full list.
        TextureFormat[] formats = (TextureFormat[])System.Enum.GetValues(typeof(TextureFormat));
        StringBuilder sb = new StringBuilder();

        AndroidLog(sb, "deviceModel", SystemInfo.deviceModel);
        AndroidLog(sb, "deviceName", SystemInfo.deviceName);
        AndroidLog(sb, "graphicsDeviceName", SystemInfo.graphicsDeviceName);
        AndroidLog(sb, "graphicsDeviceType", SystemInfo.graphicsDeviceType.ToString());
        AndroidLog(sb, "graphicsDeviceVersion", SystemInfo.graphicsDeviceVersion);
        AndroidLog(sb, "graphicsMemorySize", SystemInfo.graphicsMemorySize.ToString());
        AndroidLog(sb, "graphicsMultiThreaded", SystemInfo.graphicsMultiThreaded.ToString());
        AndroidLog(sb, "graphicsShaderLevel", SystemInfo.graphicsShaderLevel.ToString());
        // Casting to float keeps the fraction: 1920 by 1080 logs "1920 1080 1.777778", where
        // integer division would give 1.
        AndroidLog(sb, "resolution", Screen.width + " " + Screen.height + " " + (float)Screen.width/(float)Screen.height);
        AndroidLog(sb, "processorFrequency", SystemInfo.processorFrequency.ToString());
        AndroidLog(sb, "processorType", SystemInfo.processorType);
        AndroidLog(sb, "processorCount", SystemInfo.processorCount.ToString());
        AndroidLog(sb, "dpi", Screen.dpi.ToString());
        AndroidLog(sb, "operatingSystem", SystemInfo.operatingSystem);

        Debug.Log(sb.ToString());
        // Setting Length to 0 empties the builder, so each Debug.Log call prints one section only.
        sb.Length = 0;
        sb.AppendLine("SUPPORTED TEXTURE FORMATS");
        sb.AppendLine("-------------------------");
        sb.AppendLine();
        for (int i = 0; i < formats.Length; i++)
        {
            try
            {
                // Negative enum values are skipped; a format passing this test is asked again when
                // printed, so each line here reads "Name: True".
                if((int)formats[i] > -1 && SystemInfo.SupportsTextureFormat(formats[i]))
                {
                    sb.Append(formats[i]).Append(": ").AppendLine(SystemInfo.SupportsTextureFormat(formats[i]).ToString());
                }
            }
            catch
            {
                // The failing entry is listed by its array index.
                sb.Append(i).Append(": ").AppendLine("ERROR!!!!!!!!!!!!!!!!!!!");
            }
        }
        Debug.Log(sb.ToString());
        sb.Length = 0;
        sb.AppendLine("NOT SUPPORTED TEXTURE FORMATS");
        sb.AppendLine("-------------------------");
        sb.AppendLine();
        for (int i = 0; i < formats.Length; i++)
        {
            try
            {
                // Same walk as above with the test flipped, so each line here ends in "False".
                if((int)formats[i] > -1 && !SystemInfo.SupportsTextureFormat(formats[i]))
                {
                    sb.Append(formats[i]).Append(": ").AppendLine(SystemInfo.SupportsTextureFormat(formats[i]).ToString());
                }
            }
            catch
            {
                sb.Append(i).Append(": ").AppendLine("ERROR!!!!!!!!!!!!!!!!!!!");
            }
        }
        sb.AppendLine();
        Debug.Log(sb.ToString());
    }

    /// <summary>
    /// Appends one "name: value" line; public, so other code can build logs in the same shape.
    /// </summary>
    public static void AndroidLog(StringBuilder sb, string parameter, string value)
    {
        sb.Append(parameter).Append(": ").AppendLine(value);
    }
}
