/*
 * One decoded record: a timestamp and its 16-bit values, with the list created empty so a new row
 * never starts with a null list.
 */
using System;
using System.Collections.Generic;

namespace PrinoZa.KeyPadAndLogger
{
    public class DATDataRow
    {
        public DateTime Timestamp { get; set; }
        public List<ushort> Data { get; set; }

        public DATDataRow()
        {
            Data = new List<ushort>();
        }

    }
}
