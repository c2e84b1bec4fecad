/*
 * Command-line demo that reads six positional arguments, creates one OpcUaAndMqttFunction, and
 * prints the tag ID, both MQTT topics, the data type code and the access code derived from those
 * arguments.
 */
using System;

namespace OpcUaAndMqttConvertInformation.Example
{
    public class Program
    {
        /// <summary>
        /// 印出一個Modbus變數的Tag名稱、Mqtt Topic、資料型態數字與存取
        /// </summary>
        public static int Main(string[] args)
        {
            int result = 0;
            // With fewer than six arguments, only the usage line is printed and the exit code is
            // 1. Arguments after the sixth are ignored.
            if (args.Length < 6)
            {
                Console.WriteLine("Usage: CommunicationFormat KeyNumber ModuleName VariableName FunctionCode DataType");
                result = 1;
            }
            else
            {
                string CommunicationFormat = args[0];
                string KeyNumber = args[1];
                string ModuleName = args[2];
                string VariableName = args[3];
                string FunctionCode = args[4];
                string DataType = args[5];
                OpcUaAndMqttFunction Function = new OpcUaAndMqttFunction();

                // The calls take their parameters in different orders: IOVariableID takes
                // KeyNumber second, while the topic methods take it fifth, after DataType.
                Console.WriteLine($"IOVariableID: {Function.IOVariableID(CommunicationFormat, KeyNumber, ModuleName, VariableName, FunctionCode)}");
                Console.WriteLine($"Mqtt_PublishTopicTextCombination: {Function.Mqtt_PublishTopicTextCombination(CommunicationFormat, ModuleName, VariableName, DataType, KeyNumber, FunctionCode)}");
                Console.WriteLine($"Mqtt_SubscribeTopicTextCombination: {Function.Mqtt_SubscribeTopicTextCombination(CommunicationFormat, ModuleName, VariableName, DataType, KeyNumber, FunctionCode)}");
                Console.WriteLine($"DataTypeToStringNumber: {Function.DataTypeToStringNumber(DataType)}");
                Console.WriteLine($"FuntionCodeToAccess: {Function.FuntionCodeToAccess(FunctionCode)}");
            }
            return result;
        }
    }
}
