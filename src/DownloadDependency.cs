/*
 * Reports a dependency as met by asking one shared static IDownloadDependency, answering false
 * while none is set.
 */
using System;

[Serializable]
public class DownloadDependency
{
    public interface IDownloadDependency
    { 
        bool Met();
    }

    public static IDownloadDependency InterfaceInstance;

    public bool Met()
    {
        var res = false;
        if( InterfaceInstance != null )
        {
            res = InterfaceInstance.Met();
        }
        return res;
    }
}
