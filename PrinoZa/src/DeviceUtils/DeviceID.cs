/*
 * Identifies device kinds; Uninitialized has value zero, so an unset DeviceID reads as
 * Uninitialized.
 */
using System;
using System.Xml.Serialization;

namespace PrinoZa.DeviceUtils
{
    [Serializable]
    public enum DeviceID
    {
        Uninitialized,
        DeraggerPlus,
        DeraggerLite,
        PowerMonitor,
        RIO,
        Keypad,
        VelviriaDTM
    };
}
