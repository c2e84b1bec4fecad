/*
 * xUnit tests that fix the expected string conversions of OpcUaAndMqttFunction: tag names, OPC UA
 * node IDs, MQTT topics, Modbus function code tables, group-number splitting, communication
 * settings, data type codes, boolean text parsing and list lookup. xUnit builds a fresh class
 * instance, and so a fresh Function, for each test. Unknown inputs are expected to give an empty
 * string, 0 or "9999" instead of an exception.
 */
using System.Collections.Generic;
using Xunit;

namespace OpcUaAndMqttConvertInformation.Tests
{
    public class OpcUaAndMqttFunctionTests
    {
        private readonly OpcUaAndMqttFunction Function = new OpcUaAndMqttFunction();

        [Fact]
        public void TagNames()
        {
            Assert.Equal("MTCP_No.3_Pump_AO.Speed", Function.IOVariableID("TCP", "3", "Pump", "Speed", "4x"));
            Assert.Equal("MTCP_No.3_Pump_AO.Speed", Function.OPCUA_NameId("TCP", "Pump", "Speed", "3", "4x"));
            Assert.Equal("MRTU_No.1_Valve_DO_Bitwise.Open", Function.OPCUA_BitwiseNameId("RTU", "1", "Valve", "Open", "0x"));
            Assert.Equal("MTCP_No.3_Pump_AI_Scaling.Scaling_Level", Function.OPCUA_ScalingAndBitwise("Scaling", "TCP", "Pump", "Level", "3", "3x"));
        }

        [Fact]
        public void OpcUaNodeIds()
        {
            // The narrative comes from chaining two conversions: "4x" maps to "AO", and "AO" maps
            // to the segment that the expected node ID shows as OutputData.
            string Narrative = Function.FunctionWordToOutputAndInput(Function.FunctionToWord("4x"));
            Assert.Equal("ns=2;s=MTCP_No.3_Pump.OutputData.Speed", Function.OpcUaNodeId("TCP", "3", "Pump", Narrative, "Speed"));
            Assert.Equal("ns=2;s=MTCP_No.3_Pump.InputData_Bitwise.Bitwise_Alarm", Function.ScalingAndBitwiseOpcUaNodeId("TCP", "3", "Pump", Function.FunctionWordToOutputAndInput("DI"), "Bitwise_Alarm", "Bitwise"));
        }

        [Fact]
        public void MqttTopics()
        {
            Assert.Equal("/MTCP_No.3_Pump/Holding_Registers/Speed/Publish", Function.Mqtt_PublishTopicTextCombination("TCP", "Pump", "Speed", "Float32", "3", "4x"));
            Assert.Equal("/MTCP_No.3_Pump/Holding_Registers/Speed/Subscribe", Function.Mqtt_SubscribeTopicTextCombination("TCP", "Pump", "Speed", "Float32", "3", "4x"));
        }

        [Theory]
        [InlineData("1x")]
        [InlineData("3x")]
        public void ReadOnlyCodesHaveNoSubscribeTopic(string FunctionCode)
        {
            // The codes 1x and 3x have access code "0" in ModbusFunctionCodes, and they are
            // expected to get no subscribe topic, only an empty string.
            Assert.Equal("", Function.Mqtt_SubscribeTopicTextCombination("RTU", "Door", "Closed", "Bool", "2", FunctionCode));
        }

        [Theory]
        [InlineData("0x", "DO", "Coil_Status", 1, "1", "2", "3")]
        [InlineData("1x", "DI", "Input_Status", 2, "0", "0", "1")]
        [InlineData("3x", "AI", "Input_Registers", 4, "2", "0", "1")]
        [InlineData("4x", "AO", "Holding_Registers", 3, "3", "2", "3")]
        public void ModbusFunctionCodes(string FunctionCode, string Word, string Narrative, int Number, string NarrativeNumber, string Access, string Property)
        {
            Assert.Equal(Word, Function.FunctionToWord(FunctionCode));
            Assert.Equal(Narrative, Function.FunctionToTextNarrative(FunctionCode));
            Assert.Equal(Number, Function.FunctionToNumber(FunctionCode));
            Assert.Equal(NarrativeNumber, Function.FunctionNarrativeToNumber(Narrative));
            Assert.Equal(Access, Function.FuntionCodeToAccess(FunctionCode));
            Assert.Equal(Property, Function.GetProperty(Word));
            // The expected result is the word, the data type and the address joined by hyphens,
            // for example DO-Int16-40001 for 0x.
            Assert.Equal($"{Word}-Int16-40001", Function.FunctionCodeDataTypeAddressCombination(Word, "Int16", 40001));
        }

        [Theory]
        [InlineData("0x")]
        [InlineData("1x")]
        [InlineData("3x")]
        [InlineData("4x")]
        public void ModbusGroupNumbers(string FunctionCode)
        {
            // The millions digit of the group number is the function number and the lower six
            // digits are the group. For 4x, 3 * 1000000 + 999999 = 3999999, which must split back
            // into "4x" and 999999.
            int GroupNumber = Function.FunctionToNumber(FunctionCode) * 1000000 + 999999;
            Assert.Equal(FunctionCode, Function.ModbusGroupNumberToFunction(GroupNumber));
            Assert.Equal(999999, Function.ModbusGroupNumberToFunctionGroup(GroupNumber));
        }

        [Theory]
        [InlineData("RTU", "Serial", "0", "None", "N")]
        [InlineData("TCP", "Ethernet", "1", "odd", "O")]
        [InlineData("ASCII", "Serial", "2", "Parity.Even", "E")]
        public void CommunicationSettings(string CommunicationFormat, string Type, string ProtocolNumber, string Parity, string Letter)
        {
            Assert.Equal(Type, Function.CommunicationFormatToSerialOrEthernetType(CommunicationFormat));
            Assert.Equal(ProtocolNumber, Function.CommunicationFormatToProtocolTypeNumber(CommunicationFormat));
            // Parity is expected to be read from several spellings (capitalized, lowercase, or
            // prefixed with "Parity."), and each is reduced to one capital letter.
            Assert.Equal(Letter, Function.ParityReturnLetter(Parity));
        }

        [Fact]
        public void DataTypeCodes()
        {
            Assert.Equal("10", Function.DataTypeToStringNumber("Float32"));
        }

        [Theory]
        [InlineData("Long", "6")]
        [InlineData("Long Long", "8")]
        [InlineData("Unsigned Long", "7")]
        [InlineData("Unsigned Long Long", "9")]
        [InlineData("Float", "10")]
        [InlineData("Float64", "11")]
        [InlineData("Int8", "2")]
        [InlineData("UInt8", "3")]
        public void DataTypePrefixesThatOverlap(string DataType, string Number)
        {
            // Names that share a prefix, such as Long, Long Long and Unsigned Long Long, must each
            // map to their own number and not to the number of the shorter name.
            Assert.Equal(Number, Function.DataTypeToStringNumber(DataType));
        }

        [Theory]
        [InlineData("True", true, "1")]
        [InlineData("FALSE", false, "0")]
        [InlineData("tRUE", false, "1")]
        public void TextToBool(string Text, bool Value, string IntString)
        {
            // TextToBollinger is expected to return false for tRUE, while BoolStringToIntString
            // still maps tRUE to "1".
            Assert.Equal(Value, Function.TextToBollinger(Text));
            Assert.Equal(IntString, Function.BoolStringToIntString(Text));
        }

        [Fact]
        public void UnknownCodesGiveEmptyZeroOr9999()
        {
            Assert.Equal("", Function.FunctionToWord("2x"));
            Assert.Equal("", Function.FunctionToTextNarrative("2x"));
            Assert.Equal(0, Function.FunctionToNumber("2x"));
            Assert.Equal("", Function.FunctionNarrativeToNumber("Discrete"));
            Assert.Equal("", Function.FuntionCodeToAccess("2x"));
            Assert.Equal("", Function.GetProperty("XO"));
            Assert.Equal("", Function.FunctionWordToOutputAndInput("XO"));
            // The millions digit of 5000012 is 5, which matches no function number, so an empty
            // function code is expected.
            Assert.Equal("", Function.ModbusGroupNumberToFunction(5000012));
            Assert.Equal("", Function.CommunicationFormatToSerialOrEthernetType("UDP"));
            Assert.Equal("", Function.CommunicationFormatToProtocolTypeNumber("UDP"));
            Assert.Equal("", Function.ParityReturnLetter("Mark"));
            Assert.Equal("", Function.BoolStringToIntString("yes"));
            Assert.False(Function.TextToBollinger("yes"));
            // An unknown data type gives the value "9999" instead of an empty string.
            Assert.Equal("9999", Function.DataTypeToStringNumber("Decimal"));
        }

        [Fact]
        public void GetListStringMatchesWholeFieldsAndTakesTheLastRow()
        {
            List<string> Rows = new List<string> { "1$Pump$Speed", "2$Pump$Speeds", "3$Fan$Speed" };
            // The rows are fields separated by $. "Speed" matches a whole field in the first and
            // third rows, and the last match is returned. "Speeds" matches only the second row.
            // The partial "Spee" matches no row, so the result is an empty string.
            Assert.Equal("3$Fan$Speed", Function.GetListString(Rows, "Speed"));
            Assert.Equal("2$Pump$Speeds", Function.GetListString(Rows, "Speeds"));
            Assert.Equal("", Function.GetListString(Rows, "Spee"));
        }
    }
}
