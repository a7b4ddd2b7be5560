/*
 * Describes Modbus registers with their decoding parameters and turns a list of them into a
 * compact range string. ModbusRegisterInformation carries the register number, function code,
 * scaling, units and decode type. ModbusRegisterList keeps registers in caller order, and
 * PointsAsString groups runs of consecutive registers that share a function code. PointModbusInfo
 * pairs a point number and function code with a raw 16-bit value and the matching
 * ModbusRegisterInformation.
 */
using System;
using System.Collections.Generic;

namespace PrinoZa.KeyPadAndLogger
{
    public class ModbusRegisterInformation
    {
        /// <summary>
        /// Copies every property, including Decode and Extra. Reading _mri.DecodeAs needs the
        /// source's decode type to be set, or ToUpper throws on null.
        /// </summary>
        public ModbusRegisterInformation(ModbusRegisterInformation _mri)
        {
            Decode = _mri.Decode;
            DecodeAs = _mri.DecodeAs;
            MultFactor = _mri.MultFactor;
            Description = _mri.Description;
            Register = _mri.Register;
            Offset = _mri.Offset;
            Units = _mri.Units;
            Extra = _mri.Extra;
            FunctionCode = _mri.FunctionCode;
        }
        /// <summary>
        /// Decode is not set here, so it keeps the bool default of false, unlike the parameterless
        /// constructor, which sets it true. Extra stays null.
        /// </summary>
        public ModbusRegisterInformation(int _register, int _funcCode, string _description, string _units, float _multfactor, float _offset, string _decodeAs)
        {
            Register = _register;
            FunctionCode = _funcCode;
            Description = _description;
            Units = _units;
            MultFactor = _multfactor;
            Offset = _offset;
            DecodeAs = _decodeAs;
        }

        public ModbusRegisterInformation()
        {
            Decode = true;
        }
        public float MultFactor { get; set; }
        public string Description { get; set; }
        public int Register { get; set; }
        public int FunctionCode { get; set; }
        public float Offset { get; set; }
        public string Units { get; set; }
        public string Extra { get; set; }
        private string _decodeAs;
        public string RegisterNumberAsString
        {
            get { return Register.ToString(); }
        }
        /// <summary>
        /// The getter uppercases on every read, so a stored "abc" reads back as "ABC". If the value
        /// was never set, _decodeAs is null and reading throws NullReferenceException.
        /// </summary>
        public string DecodeAs
        {
            get { return _decodeAs.ToUpper(); }
            set { _decodeAs = value; }
        }
       

        public bool Decode { get; set; }

        /// <summary>
        /// Unlike the copy constructor, this leaves Decode and Extra as they were. DecodeAs is
        /// assigned from inf's getter, so the uppercased form is what gets stored.
        /// </summary>
        public void Copy(ModbusRegisterInformation inf)
        {
            MultFactor = inf.MultFactor;
            Description = inf.Description;
            Register = inf.Register;
            FunctionCode = inf.FunctionCode;
            MultFactor = inf.MultFactor;
            Offset = inf.Offset;
            Units = inf.Units;
            DecodeAs = inf.DecodeAs;
        }
    }

    public class ModbusRegisterList
    {
        public ModbusRegisterList()
        {
            RegisterList = new List<ModbusRegisterInformation>();
        }

        public List<ModbusRegisterInformation> RegisterList { get; set; }

        /// <summary>
        /// Registers are grouped in list order without sorting, and each group ends with "f", its
        /// function code and a semicolon. Registers 100, 101 and 102 with function code 3, then 200
        /// with code 4, give "100-102f3;200f4;". An empty list returns an empty string, and a
        /// repeated register starts a new group, as in "100f3;100f3;".
        /// </summary>
        public string PointsAsString()
        {
            string retval = string.Empty;
            try
            {
                int prevRegister = -1;
                int prevFunctionCode = -1;
                string outputString = string.Empty;
                bool previousWasInRange = false;
                foreach (ModbusRegisterInformation inf in RegisterList)
                {
                    if (outputString == string.Empty)
                    {
                        outputString += inf.Register.ToString();
                        prevRegister = inf.Register;
                        prevFunctionCode = inf.FunctionCode;
                    }
                    else
                    {
                        // if the previous point is one less than current point and the function code is the same, the point is part of a range
                        if (inf.Register == prevRegister + 1 && inf.FunctionCode == prevFunctionCode)
                        {
                            previousWasInRange = true;
                        }
                        else if (previousWasInRange)
                        {
                            // A run has just ended here: its upper bound and function code close
                            // that group before the current register opens the next one.
                            outputString += "-" + prevRegister.ToString() + "f" + prevFunctionCode.ToString() + ";" + inf.Register.ToString();
                            previousWasInRange = false;
                        }
                        else
                        {
                            outputString += "f" + prevFunctionCode.ToString() + ";" + inf.Register.ToString();
                        }
                        prevRegister = inf.Register;
                        prevFunctionCode = inf.FunctionCode;
                    }
                }
                if (previousWasInRange)
                {
                    outputString += "-" + prevRegister.ToString() + "f" + prevFunctionCode.ToString() + ";";
                }
                else if (outputString != string.Empty)
                {
                    outputString += "f" + prevFunctionCode.ToString() + ";";
                }

                retval = outputString;
            }
            catch (Exception)
            { }

            return retval;
        }



    }
    public class PointModbusInfo
    {
        public PointModbusInfo(ushort _pointNumber, ushort _functionCode)
        {
            PointNumber = _pointNumber;
            FunctionCode = _functionCode;
        }
        public ushort PointNumber { get; set; }
        public ushort FunctionCode { get; set; }
        public ushort RawDataValue { get; set; }
        public ModbusRegisterInformation DecodeInfo { get; set; }
    }

}
