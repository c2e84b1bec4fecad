/*
 * Converts Modbus function codes ("0x", "1x", "3x", "4x"), communication formats, parity names,
 * boolean text and data type names into short words, numbers and labels, and builds OPC UA node id
 * strings and MQTT topic paths from module, key and variable parts. The class has no state, so
 * every method depends only on its arguments. Many builders call FunctionToWord or
 * FunctionToTextNarrative for one segment, so an unrecognised code leaves that segment empty
 * instead of raising an error. Most lookups use exact, case-sensitive matches and return "" (or 0)
 * when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OpcUaAndMqttConvertInformation
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of calls, and the results never depend
    /// on earlier calls.
    /// </summary>
    public class OpcUaAndMqttFunction
    {
        /// <summary>
        /// 通訊變數格式正規化
        /// </summary>
        public string IOVariableID(string CommunicationFormat, string KeyNumber, string MoudleName, string VariableName, string FunctionCode)
        {
            // An unknown code gives "" here, leaving "_." in the id; e.g.
            // "TCP","1","IO","Temp","3x" gives "MTCP_No.1_IO_AI.Temp".
            string FunctionWord = this.FunctionToWord(FunctionCode);
            string result = $"M{CommunicationFormat}_No.{KeyNumber}_{MoudleName}_{FunctionWord}.{VariableName}";
            return result;
        }

        /// <summary>
        /// Mqtt Topic Text組合
        /// </summary>
        public string Mqtt_SubscribeTopicTextCombination(string CommunicationFormat, string ModuleName, string VariableName, string DataType, string index, string FunctionCode)
        {
            string result = "";
            // Only coil ("0x") and holding register ("4x") codes get a subscribe topic; for every
            // other code the method returns "".
            if (FunctionCode == "0x" || FunctionCode == "4x")
            {
                string Direction = "Subscribe";
                string ComForm = $"M{CommunicationFormat}";
                string Key = $"No.{index}";
                string FunctionNarrative = this.FunctionToTextNarrative(FunctionCode);

                // Example: "RTU","Pump","Speed", index "2", "4x" gives
                // "/MRTU_No.2_Pump/Holding_Registers/Speed/Subscribe".
                result = $"/{ComForm}_{Key}_{ModuleName}/{FunctionNarrative}/{VariableName}/{Direction}";

            }


            return result;
        }


        /// <summary>
        /// Unlike the subscribe builder, this one applies no function-code filter; an unrecognised
        /// code leaves an empty segment, giving "//" in the topic. Example:
        /// "TCP","IO","Var","1","1x" gives "/MTCP_No.1_IO/Input_Status/Var/Publish".
        /// </summary>
        public string Mqtt_PublishTopicTextCombination(string CommunicationFormat, string ModuleName, string VariableName, string DataType, string index, string FunctionCode)
        {
            string result = "";

            string Direction = "Publish";
            string ComForm = $"M{CommunicationFormat}";
            string Key = $"No.{index}";
            string FunctionNarrative = this.FunctionToTextNarrative(FunctionCode);

            result = $"/{ComForm}_{Key}_{ModuleName}/{FunctionNarrative}/{VariableName}/{Direction}";


            return result;
        }

        /// <summary>
        /// 功能代碼 + 資料型態 + 地址組合
        /// </summary>
        public string FunctionCodeDataTypeAddressCombination(string FunctionWord, string DataType, int Address)
        {
            // Example: "AI","Int16",40 gives "AI-Int16-40".
            string result = $"{FunctionWord}-{DataType}-{Address}";
            return result;
        }


        /// <summary>
        /// FunctionCode → FunctionToTextNarrative
        /// </summary>
        public string FunctionToTextNarrative(string FunctionCode)
        {
            string FunctionText = "";
            // Matching is exact and case-sensitive, so "0X" or " 0x" falls through and returns "".
            // FunctionNarrativeToNumber reads back these same four labels.
            switch (FunctionCode)
            {
                case "0x":
                    FunctionText = "Coil_Status";
                    break;
                case "1x":
                    FunctionText = "Input_Status";
                    break;
                case "3x":
                    FunctionText = "Input_Registers";
                    break;
                case "4x":
                    FunctionText = "Holding_Registers";
                    break;
            }
            return FunctionText;
        }

        /// <summary>
        /// 功能文字正規化 0 1 3 4 交換
        /// </summary>
        public string FunctionToWord(string FunctionCode)
        {
            // GetProperty and FunctionWordToOutputAndInput accept the four words produced here,
            // not the raw codes.
            string result = "";
            switch (FunctionCode)
            {
                case "0x":
                    result = "DO";
                    break;
                case "1x":
                    result = "DI";
                    break;
                case "3x":
                    result = "AI";
                    break;
                case "4x":
                    result = "AO";
                    break;
            }
            return result;
        }

        public int FunctionToNumber(string FunctionCode)
        {
            // The order is not numeric: "4x" maps to 3 and "3x" to 4. ModbusGroupNumberToFunction
            // uses the same pairing in reverse, so 1 to 4 map back to the codes that produced
            // them. An unknown code gives 0.
            int result = 0;
            switch (FunctionCode)
            {
                case "0x":
                    result = 1;
                    break;
                case "1x":
                    result = 2;
                    break;
                case "3x":
                    result = 4;
                    break;
                case "4x":
                    result = 3;
                    break;
            }
            return result;
        }

        /// <summary>
        /// 文字轉布林
        /// </summary>
        public bool TextToBollinger(string Text)
        {
            // Only these six spellings are recognised. Any other text, such as "1", "yes" or "True
            // " with a trailing space, falls through and returns false, the same result as the
            // explicit false branch.
            bool result = false;
            switch (Text)
            {
                case "TRUE":
                case "True":
                case "true":
                    result = true;
                    break;

                case "FALSE":
                case "False":
                case "false":
                    result = false;
                    break;

            }

            return result;
        }

        public string FunctionNarrativeToNumber(string Narrative)
        {
            string result = "";
            // This numbering is not FunctionToNumber's: Input_Status is "0" and Coil_Status is
            // "1", and the labels must match FunctionToTextNarrative exactly.
            switch (Narrative)
            {
                case "Coil_Status":
                    result = "1";
                    break;

                case "Input_Status":
                    result = "0";
                    break;

                case "Input_Registers":
                    result = "2";
                    break;

                case "Holding_Registers":
                    result = "3";
                    break;
            }

            return result;

        }


        public string FuntionCodeToAccess(string FunctionCode)
        {
            string result = "";

            // Coils and holding registers map to "2" and the two input tables map to "0"; an
            // unknown code gives "".
            switch (FunctionCode)
            {
                case "0x":
                case "4x":
                    result = "2";
                    break;
                case "1x":
                case "3x":
                    result = "0";
                    break;
            }


            return result;
        }

        /// <summary>
        /// 取得Property
        /// </summary>
        public string GetProperty(string FunctionCode)
        {
            string result = "";
            // Expects the words from FunctionToWord, so passing a raw code such as "0x" returns
            // "". Input words give "1" and output words give "3".
            switch (FunctionCode)
            {
                case "DI":
                case "AI":
                    result = "1";
                    break;

                case "DO":
                case "AO":
                    result = "3";
                    break;
            }

            return result;
        }

        /// <summary>
        /// 使用通訊格式生出Serial or Ethernet视类型
        /// </summary>
        public string CommunicationFormatToSerialOrEthernetType(string CommunicationFormat)
        {
            string result = "";
            // Case-sensitive: "tcp" or "Rtu" gives "", as does any other format.
            switch (CommunicationFormat)
            {
                case "RTU":
                case "ASCII":
                    result = "Serial";
                    break;
                case "TCP":
                    result = "Ethernet";
                    break;
            }

            return result;
        }

        /// <summary>
        /// 通訊格式转译協議類型号 0:RTU,1:TCP,2:ASCII
        /// </summary>
        public string CommunicationFormatToProtocolTypeNumber(string CommunicationFormat)
        {
            string result = "";

            switch (CommunicationFormat)
            {
                case "RTU":
                    result = "0";
                    break;
                case "TCP":
                    result = "1";
                    break;
                case "ASCII":
                    result = "2";
                    break;

            }



            return result;
        }

        /// <summary>
        /// 奇偶性轉換字母 Even: E , Odd: O , None: N
        /// </summary>
        public string ParityReturnLetter(string Parity)
        {
            string result = "";
            // Uses a case-insensitive substring test, so "odd parity" gives "O". The tests run in
            // the order None, Odd, Even, and the first hit wins. A null Parity throws on IndexOf.
            if (Parity.IndexOf("None", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                result = "N";
            }
            else if (Parity.IndexOf("Odd", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                result = "O";
            }
            else if (Parity.IndexOf("Even", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                result = "E";
            }
            return result;
        }

        /// <summary>
        /// Bool 字串轉為 Int 字串
        /// </summary>
        public string BoolStringToIntString(string Text)
        {
            string result = "";
            // Also a case-insensitive substring test, so "TRUE" and "is true" both give "1".
            // "True" is tested first, so text holding both words gives "1", and text holding
            // neither gives "".
            if (Text.IndexOf("True", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                result = "1";
            }
            else if (Text.IndexOf("False", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                result = "0";
            }

            return result;
        }

        /// <summary>
        /// 帶入分割FindSource匹配之資料，目前使用指定$符號
        /// </summary>
        /// <param name="Data"> List資料 </param>
        /// <param name="FindSource"> 匹配之字串 </param>
        public string GetListString(List<string> Data, string FindSource)
        {
            string result = "";
            // Each row is split on '$' and kept only when one whole piece equals FindSource
            // exactly and case-sensitively; "A$B$C" matches "B" but not "b" or "B$C".
            var ListingData = Data.Where(s => s.Split('$').Contains(FindSource)).ToList();

            // Each match overwrites the last one, so the last matching row in list order is
            // returned, or "" when no row matches.
            foreach (var Row in ListingData)
            {
                result = Row;
            }

            return result;
        }

        /// <summary>
        /// 整合OPCUA Scaling and Bitwise NodeId
        /// </summary>
        public string OPCUA_ScalingAndBitwise(string ScalingAndBitwise, string CommunicationFormat, string ModuleName, string VariableName, string KeyNumber, string FunctionCode)
        {
            string result = "";
            string Protocol = $"M{CommunicationFormat}";
            string Key = $"No.{KeyNumber}";
            string FunctionWord = this.FunctionToWord(FunctionCode);
            // ScalingAndBitwise fills two places; e.g. "Scaling","TCP","IO","Temp","1","3x" gives
            // "MTCP_No.1_IO_AI_Scaling.Scaling_Temp".
            result = $"{Protocol}_{Key}_{ModuleName}_{FunctionWord}_{ScalingAndBitwise}.{ScalingAndBitwise}_{VariableName}";
            return result;
        }

        /// <summary>
        /// 整合OPCUA NodeId
        /// </summary>
        public string OPCUA_NameId(string CommunicationFormat, string ModuleName, string VariableName, string index, string FunctionCode)
        {
            string result = "";

            string ComForm = $"M{CommunicationFormat}";
            string Key = $"No.{index}";
            string FunctionWord = this.FunctionToWord(FunctionCode);


            // Produces the same shape as IOVariableID, though the parameters come in a different
            // order; e.g. "RTU","Pump","Speed","2","4x" gives "MRTU_No.2_Pump_AO.Speed".
            result = $"{ComForm}_{Key}_{ModuleName}_{FunctionWord}.{VariableName}";


            return result;
        }

        /// <summary>
        /// 整合OPCUA Bitwise NodeId
        /// </summary>
        public string OPCUA_BitwiseNameId(string CommunicationFormat, string index, string ModuleName, string BitwiseName, string FunctionCode)
        {
            string result = "";
            string ComForm = $"M{CommunicationFormat}";
            string Key = $"No.{index}";
            string FunctionWord = this.FunctionToWord(FunctionCode);

            // Example: "RTU","3","Valve","Bit0","0x" gives "MRTU_No.3_Valve_DO_Bitwise.Bit0".
            result = $"{ComForm}_{Key}_{ModuleName}_{FunctionWord}_Bitwise.{BitwiseName}";

            return result;
        }

        /// <summary>
        /// DO and DI convert to OutputData and InputData
        /// </summary>
        public string FunctionWordToOutputAndInput(string FunctionWord)
        {
            string result = "";

            // Only the direction matters: both output words give "OutputData" and both input words
            // give "InputData". Raw codes or any other word give "".
            switch (FunctionWord)
            {
                case "DO":
                    result = "OutputData";
                    break;
                case "DI":
                    result = "InputData";
                    break;
                case "AO":
                    result = "OutputData";
                    break;
                case "AI":
                    result = "InputData";
                    break;
            }

            return result;
        }

        /// <summary>
        /// 整合OPC UA ScalingAndBitwise For NodeId
        /// </summary>
        public string ScalingAndBitwiseOpcUaNodeId(string Protocol, string Key, string ModuleName, string FunctionNarrative, string ScalingVariableName, string ScalingAndBitwise)
        {
            string result = "";
            // The prefix already holds namespace index 2 and the leading "M", so Protocol is
            // passed without "M", and Key is passed as a bare number because "No." is added here.
            // Example: "TCP","1","IO","Input_Registers","Temp","Scaling" gives
            // "ns=2;s=MTCP_No.1_IO.Input_Registers_Scaling.Temp".
            string NameSpace = "ns=2;s=M";
            result = $"{NameSpace}{Protocol}_No.{Key}_{ModuleName}.{FunctionNarrative}_{ScalingAndBitwise}.{ScalingVariableName}";
            return result;
        }

        /// <summary>
        /// 整合OPC UA NodeId
        /// </summary>
        public string OpcUaNodeId(string Protocol, string Key, string ModuleName, string FunctionNarrative, string VariableName)
        {
            string result = "";
            string NameSpace = "ns=2;s=M";
            // Uses the function label and '.' after the module, unlike OPCUA_NameId's function
            // word and '_'; e.g. "TCP","1","IO","Holding_Registers","Speed" gives
            // "ns=2;s=MTCP_No.1_IO.Holding_Registers.Speed".
            result = $"{NameSpace}{Protocol}_No.{Key}_{ModuleName}.{FunctionNarrative}.{VariableName}";
            return result;
        }
        /// <summary>
        /// 資料形態轉換成字串數字
        /// </summary>
        public string DataTypeToStringNumber(string DataType)
        {
            string result = "";

            // Each case checks, case-insensitively, whether the text starts with a name (IndexOf
            // == 0). The cases run top-down and the first match wins, so "Boolean" gives "1". A
            // null DataType throws on IndexOf.
            switch (DataType)
            {
                case var _ when DataType.IndexOf("Bool", StringComparison.OrdinalIgnoreCase) == 0:
                    result = "1";
                    break;

                case var _ when (DataType.IndexOf("Int8", StringComparison.OrdinalIgnoreCase) == 0 || DataType.IndexOf("Byte", StringComparison.OrdinalIgnoreCase) == 0):
                    result = "2";
                    break;

                case var _ when (DataType.IndexOf("Uint8", StringComparison.OrdinalIgnoreCase) == 0 || DataType.IndexOf("UByte", StringComparison.OrdinalIgnoreCase) == 0):
                    result = "3";
                    break;

                case var _ when (DataType.IndexOf("Int16", StringComparison.OrdinalIgnoreCase) == 0 || DataType.IndexOf("Short", StringComparison.OrdinalIgnoreCase) == 0):
                    result = "4";
                    break;

                case var _ when (DataType.IndexOf("Uint16", StringComparison.OrdinalIgnoreCase) == 0 || DataType.IndexOf("Unsigned Short", StringComparison.OrdinalIgnoreCase) == 0):
                    result = "5";
                    break;

                // A plain "Long" prefix counts as 32-bit only when the text does not start with
                // "Long Long", so "Long Long" skips this case and reaches "8".
                case var _ when (DataType.IndexOf("Int32", StringComparison.OrdinalIgnoreCase) == 0 || (DataType.IndexOf("Long", StringComparison.OrdinalIgnoreCase) == 0 && DataType.IndexOf("Long Long", StringComparison.OrdinalIgnoreCase) != 0)):
                    result = "6";
                    break;

                // In the same way, "Unsigned Long Long" skips this case and reaches "9", while
                // "Unsigned Long" stops here with "7".
                case var _ when (DataType.IndexOf("Uint32", StringComparison.OrdinalIgnoreCase) == 0 || (DataType.IndexOf("Unsigned Long", StringComparison.OrdinalIgnoreCase) == 0 && DataType.IndexOf("Unsigned Long Long", StringComparison.OrdinalIgnoreCase) != 0)):
                    result = "7";
                    break;

                case var _ when (DataType.IndexOf("Int64", StringComparison.OrdinalIgnoreCase) == 0 || DataType.IndexOf("Long Long", StringComparison.OrdinalIgnoreCase) == 0):
                    result = "8";
                    break;

                case var _ when (DataType.IndexOf("Uint64", StringComparison.OrdinalIgnoreCase) == 0 || DataType.IndexOf("Unsigned Long Long", StringComparison.OrdinalIgnoreCase) == 0):
                    result = "9";
                    break;

                // "Float32" and any other "Float…" text give "10", except text starting with
                // "Float64", which falls through to "11".
                case var _ when (DataType.IndexOf("Float32", StringComparison.OrdinalIgnoreCase) == 0 || (DataType.IndexOf("Float", StringComparison.OrdinalIgnoreCase) == 0 && DataType.IndexOf("Float64", StringComparison.OrdinalIgnoreCase) != 0)):
                    result = "10";
                    break;

                case var _ when (DataType.IndexOf("Float64", StringComparison.OrdinalIgnoreCase) == 0 || DataType.IndexOf("Double", StringComparison.OrdinalIgnoreCase) == 0):
                    result = "11";
                    break;

                case var _ when DataType.IndexOf("String", StringComparison.OrdinalIgnoreCase) == 0:
                    result = "12";
                    break;

                case var _ when DataType.IndexOf("DateTime", StringComparison.OrdinalIgnoreCase) == 0:
                    result = "13";
                    break;

                default:
                    // "9999" marks any unmatched type, including "".
                    result = "9999";
                    break;
            }


            return result;
        }

        /// <summary>
        /// 从GroupNumber转换为Function Group Number
        /// </summary>
        public int ModbusGroupNumberToFunctionGroup(int ModbusGroupNumber)
        {

            // Keeps the lower six decimal digits; e.g. 3000012 gives 12. C# remainder keeps the
            // sign, so a negative input gives a negative result.
            int result = ModbusGroupNumber % 1000000;

            return result;
        }

        /// <summary>
        /// 从GroupNumber转换为Function Code
        /// </summary>
        public string ModbusGroupNumberToFunction(int ModbusGroupNumber)
        {
            // Integer division keeps what lies above the lower six digits; e.g. 3000012 / 1000000
            // = 3, which maps to "4x". Inputs under 1000000 give 0, and values of 5 or more give
            // "".
            int FunctionNumber = ModbusGroupNumber / 1000000;

            string result = "";

            switch (FunctionNumber)
            {
                case 1:
                    result = "0x";
                    break;
                case 2:
                    result = "1x";
                    break;
                case 3:
                    result = "4x";
                    break;
                case 4:
                    result = "3x";
                    break;
            }

            return result;

        }
    }
}
