/*
 * Names kinds of COM port connection, ending with a catch-all Any member.
 */
namespace PrinoZa.KeyPadAndLogger
{
    public enum COMPORTTYPE
    {
        GALNOZO_KeyPad,
        GALNOZO_USB,
        GALNOZO_AdvancedKeypad,
        GALNOZO_Rio,
        Any
    }
}
