/*
 * Lists the one-character asset type codes as char constants, the digits '1' to '9' and then 'a'.
 */
namespace O.Menu.Manage.ValuationImport
{
    //资产类型
    public class FaFundTypes
    {
        public const char CNS_1_产品份额 = '1';                           	//产品份额
        public const char CNS_2_产品净值 = '2';                           	//产品净值
        public const char CNS_3_股票资产 = '3';                           	//股票资产
        public const char CNS_4_债券资产 = '4';                           	//债券资产
        public const char CNS_5_基金资产 = '5';                                //基金资产
        public const char CNS_6_权证资产 = '6';                           	//权证资产
        public const char CNS_7_回购资产 = '7';                           	//回购资产
        public const char CNS_8_其他资产 = '8';                           	//其他资产
        public const char CNS_9_单位净值 = '9';                                //单位净值
        /// <summary>
        /// A char cannot hold two digits, so the code after '9' continues with a letter.
        /// </summary>
        public const char CNS_a_期权资产 = 'a';                           //期权资产
    }
}
