namespace GalnozoWaterCowboy.DataTransfer
{
    /// <summary>
    /// The keypad a logger is built into.
    /// </summary>
    public class Keypad
    {
        /// <summary>
        /// The kind of logger; NotAllocated until one is given.
        /// </summary>
        public enum LoggerType
        {
            NotAllocated
        }
    }
}
