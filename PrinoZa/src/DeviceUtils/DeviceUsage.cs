/*
 * Names what a device is used for; the zero default is NotAllocated.
 */
using System;

namespace PrinoZa.DeviceUtils
{
    [Serializable]
    public enum DeviceUsage
    {
        NotAllocated,
        RalvoRa,
        DeraggerPro,
        Overwatch,
    }
}
