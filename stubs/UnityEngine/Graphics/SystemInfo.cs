// Stand-in for the Unity engine: UnityEngine.SystemInfo, describing a plain Android phone with an OpenGL ES 3 GPU.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Every value is fixed except processorCount, which gives the host's core count.
    /// SupportsTextureFormat answers from a fixed list, where Unity queries the running device.
    /// </summary>
    public enum DeviceType
    {
        Unknown = 0,
        Handheld = 1,
        Console = 2,
        Desktop = 3
    }

    public static class SystemInfo
    {
        public static string deviceModel => "Stand-in Phone";
        public static string deviceName => "stand-in";
        public static DeviceType deviceType => DeviceType.Handheld;
        public static string operatingSystem => "Android OS 10 / API-29";
        public static string processorType => "ARMv7 VFPv3 NEON";
        public static int processorCount => Environment.ProcessorCount;
        public static int processorFrequency => 2000;
        public static int graphicsDeviceID => 0;
        public static string graphicsDeviceName => "Stand-in GPU";
        public static Rendering.GraphicsDeviceType graphicsDeviceType => Rendering.GraphicsDeviceType.OpenGLES3;
        public static string graphicsDeviceVersion => "OpenGL ES 3.0";
        public static int graphicsMemorySize => 512;
        public static bool graphicsMultiThreaded => false;
        public static int graphicsShaderLevel => 35;

        /// <summary>An OpenGL ES 3 phone: the plain formats and ETC/ETC2, not the desktop (DXT) or iOS (PVRTC) ones.</summary>
        public static bool SupportsTextureFormat(TextureFormat format)
        {
            switch (format)
            {
                case TextureFormat.DXT1:
                case TextureFormat.DXT5:
                case TextureFormat.PVRTC_RGB2:
                case TextureFormat.PVRTC_RGBA2:
                case TextureFormat.PVRTC_RGB4:
                case TextureFormat.PVRTC_RGBA4:
                    return false;
                default:
                    return Enum.IsDefined(typeof(TextureFormat), format);
            }
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType
    {
        OpenGLES2 = 8,
        OpenGLES3 = 11,
        Null = 4,
        Vulkan = 21
    }
}
