/*
 * Holds a Start and End pair of long positions, set together by the two-argument constructor or
 * one at a time.
 */
namespace PrinoZa.KeyPadAndLogger
{
    public class DecodeBlockPos
    {
        public DecodeBlockPos() { }

        public DecodeBlockPos(long _start, long _end)
        {
            Start = _start;
            End = _end;

        }
        public long Start { get; set; }

        public long End { get; set; }

    }
}
