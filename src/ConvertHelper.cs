/*
 * Holds two lazily created caches and a set of static string, date, file and Base64 helpers.
 * CompanyCache and TemplateCache are singletons. Each loads its data from its service on first
 * demand and keeps the results in a ConcurrentDictionary. Each also serializes its
 * check-load-store steps under one lock, so concurrent callers never load the same entry twice.
 * ConvertHelper and Utility turn text into numbers and yyyyMMdd integers, allowing thousands
 * commas and exponent notation. FileMove moves a file into a fixed subfolder beside it.
 * Base64Helper encodes and decodes text through a chosen Encoding, UTF-8 by default.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using O.Common.GlobalContext;
using O.Common.Public;

namespace O.Menu.Manage.ValuationImport
{
    /// <summary>
    /// 公司缓存（单件模式）
    /// </summary>
    public class CompanyCache
    {
        /// <summary>
        /// Stays null until the first read of Instance creates the only CompanyCache.
        /// </summary>
        private static CompanyCache _instance = null;

        /// <summary>
        /// Guards only the creation of _instance; company lookups lock _companyDict instead.
        /// </summary>
        private static readonly object _instanceLock = new object();

        private CommonService _service;

        /// <summary>
        /// Resolved from GContext once in the constructor, so GetPK always reads CompanyName from
        /// the session object that existed when the singleton was first built.
        /// </summary>
        private IAppSession _appSession;

        //公司dict
        private ConcurrentDictionary<int, CompanyInfo> _companyDict;

        /// <summary>
        /// System实例
        /// </summary>
        public static CompanyCache Instance
        {
            get
            {
                // Every read takes the lock, even after creation, so concurrent first reads still
                // produce exactly one instance.
                lock (_instanceLock)
                {
                    if (_instance == null)
                    {
                        _instance = new CompanyCache();
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        private CompanyCache()
        {
            _service = new CommonService();
            _appSession = GContext.Get<IAppSession>();
            _companyDict = new ConcurrentDictionary<int, CompanyInfo>();
        }

        /// <summary>
        /// 根据ID获取公司
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public CompanyInfo GetPK(int companyId)
        {
            try
            {
                // The lock makes the miss path atomic (look up, fetch fund assets, add), so two
                // threads asking for the same new id cause a single GetFundAssetList call; GetAll
                // takes the same lock.
                lock (_companyDict)
                {
                    CompanyInfo companyInfo = null;
                    if (_companyDict.TryGetValue(companyId, out companyInfo))
                    {
                        return companyInfo;
                    }

                    companyInfo = new CompanyInfo();
                    companyInfo.CompanyId = companyId;
                    // On a miss the name comes from the session, not from the service, whatever
                    // companyId is asked for; GetAll later returns this cached object with that
                    // name.
                    companyInfo.CompanyName = _appSession.CompanyName;
                    companyInfo.FundAssetList.AddRange(_service.GetFundAssetList(companyId));

                    // Every add happens under the same lock after a failed lookup, so this TryAdd
                    // always succeeds.
                    _companyDict.TryAdd(companyId, companyInfo);

                    return companyInfo;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 返回全部公司
        /// </summary>
        /// <returns></returns>
        public List<CompanyInfo> GetAll()
        {
            try
            {
                lock (_companyDict)
                {
                    List<CompanyInfo> companyInfoList = new List<CompanyInfo>();
                    // Node and company lists are fetched from the service on every call; only fund
                    // asset lists and already built CompanyInfo objects are reused from the cache.
                    List<int> nodeIds = _service.GetNodeList();
                    foreach (int nodeID in nodeIds)
                    {
                        List<CompanyInfo> companyInfos = _service.GetCompanyList(nodeID);
                        foreach (var model in companyInfos)
                        {
                            CompanyInfo temp = null;
                            // A company already cached, by GetPK or an earlier GetAll, is returned
                            // as that cached object and the freshly fetched model is dropped. A
                            // company listed under two nodes appears twice in the result as the
                            // same instance.
                            if (!_companyDict.TryGetValue(model.CompanyId, out temp))
                            {
                                model.FundAssetList.AddRange(_service.GetFundAssetList(model.CompanyId));
                                companyInfoList.Add(model);
                                _companyDict.TryAdd(model.CompanyId, model);
                            }
                            else
                            {
                                companyInfoList.Add(temp);
                            }
                        }
                    }
                    
                    return companyInfoList;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        

    }

    /// <summary>
    /// 列模板缓存
    /// </summary>
    public class TemplateCache
    {
        private static TemplateCache _instance = null;

        /// <summary>
        /// Guards only creation; template reads and refreshes lock on the instance itself.
        /// </summary>
        private static readonly object _instanceLock = new object();

        private TemplateConfigService _service;

        //列模板dict
        private ConcurrentDictionary<int, ColumnTemplate> _templateDict;

        /// <summary>
        /// System实例
        /// </summary>
        public static TemplateCache Instance
        {
            get
            {
                lock (_instanceLock)
                {
                    if (_instance == null)
                    {
                        _instance = new TemplateCache();
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        private TemplateCache()
        {
            // The dictionary starts empty, which GetPK and GetAll treat as not yet loaded.
            _service = new TemplateConfigService();
            _templateDict = new ConcurrentDictionary<int, ColumnTemplate>();
        }

        /// <summary>
        /// 根据ID获取列模板
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public ColumnTemplate GetPK(int templateId)
        {
            // Refresh also locks this; Monitor locks are reentrant, so calling it from inside this
            // lock does not deadlock.
            lock (this)
            {
                // Emptiness is the only loaded test, so if the service returns no templates, every
                // call queries it again.
                if (_templateDict.Count <= 0)
                {
                    Refresh();
                }

                ColumnTemplate model = null;
                try
                {
                    if (_templateDict.TryGetValue(templateId, out model))
                    {
                        return model;
                    }
                    else
                    {
                        // An unknown id throws OException instead of returning null, so callers
                        // wanting a soft check should look through GetAll.
                        throw new OException(
                            string.Format("ID为[{0}]的列模板不存在", templateId),
                            string.Format("ID为[{0}]的列模板不存在", templateId),
                            true);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

        }

        /// <summary>
        /// 返回全部列模板
        /// </summary>
        /// <returns></returns>
        public List<ColumnTemplate> GetAll()
        {
            try
            {
                lock (this)
                {
                    if (_templateDict.Count <= 0)
                    {
                        Refresh();
                    }

                    // ToList gives the caller its own list, but the ColumnTemplate objects in it
                    // are the cached ones.
                    return _templateDict.Values.ToList();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            try
            {
                lock (this)
                {
                    // Clearing comes first, so if the service call throws, the cache is left empty
                    // and the next GetPK or GetAll retries the load.
                    _templateDict.Clear();
                    List<ColumnTemplate> templates = _service.GetColumnTemplateList();
                    foreach (ColumnTemplate setting in templates)
                    {
                        TemplateParamEntity paramEntity = setting.CurrentDealParamList;
                        foreach (TemplateSubjectParamEntity temp in paramEntity.SubjectParamEntity)
                        {
                            // OrderWithChinese is recomputed from OrderId on each refresh, so it
                            // always matches the order numbers the service returned this time.
                            temp.OrderWithChinese = setCurrentOrderDisplay(temp.OrderId);
                        }

                        foreach (TemplateFundParamEntity temp in paramEntity.FundParamEntity)
                        {
                            temp.OrderWithChinese = setCurrentOrderDisplay(temp.OrderId);
                        }

                    }

                    foreach (ColumnTemplate setting in templates)
                    {
                        // TemplateID is the key; if two templates share one, TryAdd keeps the
                        // first and drops the later one.
                        _templateDict.TryAdd(setting.TemplateID, setting);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Maps OrderId 1 to 20 to a numbered marker glyph followed by a space; any other value,
        /// including 0 or negatives, yields an empty string.
        /// </summary>
        private string setCurrentOrderDisplay(int Id)
        {
            string currentOrderDisplay = "";
            switch (Id)
            {
                case 1:
                    currentOrderDisplay = "⓵ ";
                    break;
                case 2:
                    currentOrderDisplay = "⓶ ";
                    break;
                case 3:
                    currentOrderDisplay = "⓷ ";
                    break;
                case 4:
                    currentOrderDisplay = "⓸ ";
                    break;
                case 5:
                    currentOrderDisplay = "⓹ ";
                    break;
                case 6:
                    currentOrderDisplay = "⓺ ";
                    break;
                case 7:
                    currentOrderDisplay = "⓻ ";
                    break;
                case 8:
                    currentOrderDisplay = "⓼ ";
                    break;
                case 9:
                    currentOrderDisplay = "⓽ ";
                    break;
                case 10:
                    currentOrderDisplay = "⓾ ";
                    break;
                case 11:
                    currentOrderDisplay = "⓫ ";
                    break;
                case 12:
                    currentOrderDisplay = "⓬ ";
                    break;
                case 13:
                    currentOrderDisplay = "⓭ ";
                    break;
                case 14:
                    currentOrderDisplay = "⓮ ";
                    break;
                case 15:
                    currentOrderDisplay = "⓯ ";
                    break;
                case 16:
                    currentOrderDisplay = "⓰ ";
                    break;
                case 17:
                    currentOrderDisplay = "⓱ ";
                    break;
                case 18:
                    currentOrderDisplay = "⓲ ";
                    break;
                case 19:
                    currentOrderDisplay = "⓳ ";
                    break;
                case 20:
                    currentOrderDisplay = "⓴ ";
                    break;
            }

            return currentOrderDisplay;
        }


    }


    /// <summary>
    /// 转换辅助类
    /// </summary>
    public class ConvertHelper
    {
        /// <summary> 
        /// 判断字符串是否为decimal类型
        /// </summary> 
        /// <param name="str">判断的字符串</param> 
        /// <returns></returns> 
        public static bool IsDecimal(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            //去除千分位
            string str1 = str.Replace(",", "");
            // The minus test looks at the original text, while the trimming works on the
            // comma-free copy.
            if (str.StartsWith("-"))
            {
                return IsDecimalPrivate(str1.TrimStart(new char[] { '-' }));
            }
            return IsDecimalPrivate(str1);
        }

        /// <summary> 
        /// 判断字符串是否为decimal类型
        /// </summary> 
        /// <param name="str">判断的字符串</param> 
        /// <returns></returns> 
        private static bool IsDecimalPrivate(string str)
        {
            // Allows only digits and at most one '.', wherever it sits, so "5.", ".5" and a lone
            // "." all pass.
            if (string.IsNullOrWhiteSpace(str))
            {
                return false;
            }
            // IndexOf and LastIndexOf differ only when the text holds two or more dots.
            if (str.IndexOf('.') != str.LastIndexOf('.'))
            {
                return false;
            }
            char[] c = str.ToCharArray();
            foreach (char item in c)
            {
                //不是数字开头的字符
                if (!char.IsDigit(item) && item != '.')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary> 
        /// 判断字符串是否为int类型
        /// </summary> 
        /// <param name="str">判断的字符串</param> 
        /// <returns></returns> 
        public static bool IsInt(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }

            if (str.StartsWith("-"))
            {
                str = str.Substring(1, str.Length - 1);
            }

            // After the minus is removed, "-" alone becomes empty and fails; more than 10 digits
            // always fails.
            if (string.IsNullOrWhiteSpace(str) || str.Length > 10)
            {
                return false;
            }
            char[] c = str.ToCharArray();
            foreach (char item in c)
            {
                //不是数字开头的字符
                if (!char.IsDigit(item))
                {
                    return false;
                }
            }
            // With 10 digits the first digit must be 0 to 2, and a leading 2 must be followed by
            // 0. So "1999999999" and "2099999999" pass, while "2100000000", "3000000000" and
            // "-2147483648" fail. Each TryParse here reads a single checked digit, so it always
            // succeeds.
            if (c.Length == 10)
            {
                int high;
                int.TryParse(c[0].ToString(), out high);
                if (high > 2)
                {
                    return false;
                }
                int last;
                int.TryParse(c[1].ToString(), out last);
                if (high == 2 && last > 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 字符转成Decimal
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static decimal ToDecimal(string str)
        {
            // Returns 0 for anything IsDecimal rejects. Otherwise the original text, commas
            // included, goes to Convert.ToDecimal, which parses with the current culture.
            if (!IsDecimal(str))
            {
                return 0;
            }
            return Convert.ToDecimal(str);
        }

        /// <summary>
        /// 字符转成Double
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static double ToDouble(string str, double defValue = 0)
        {
            if (string.IsNullOrEmpty(str))
            {
                return defValue;
            }
            //8.85E+08 = 8.85*10e0+08 = 8.85*10e8
            if (str.Contains("E") || str.Contains("e"))
            {
                // Splitting on 'E', 'e' and '+' with empty parts removed turns "8.85E+08" into
                // "8.85" and "08", giving 8.85 × 10^8 = 885000000. "1e-5" becomes "1" and "-5",
                // giving 0.00001, because IsDecimal accepts the minus on the exponent. A plus on
                // the mantissa, as in "+1E2", disappears in the split and gives 100.
                var arrStr = str.Split(new char[] { 'E', 'e', '+' }, StringSplitOptions.RemoveEmptyEntries);
                if (arrStr.Length != 2)
                {
                    return defValue;
                }
                string str0 = arrStr[0].Replace(",", "");
                string str1 = arrStr[1].Replace(",", "");
                if (!IsDecimal(str0) || !IsDecimal(str1))
                {
                    return defValue;
                }
                return Convert.ToDouble(str0) * Math.Pow(10, Convert.ToInt32(str1));
            }
            if (!IsDecimal(str))
            {
                return defValue;
            }
            // Commas are stripped before conversion here, so "1,234.5" gives 1234.5.
            string goodValue = str.Replace(",", "");
            return Convert.ToDouble(goodValue);
        }

        public static decimal ToDecimal(string str, decimal defaultValue)
        {
            //decimal 值的范围是从负 7.9 x 10^28 到 7.9 x 10^28，并且精度为 28 到 29 位有效数字
            if (!IsDecimal(str))
            {
                return defaultValue;
            }
            //去除千分位
            string decimalStr = str.Replace(",", "");
            return Convert.ToDecimal(decimalStr);
        }


        /// <summary> 
        /// 字符串转int
        /// </summary> 
        /// <param name="objInt"></param> 
        /// <returns></returns> 
        public static int ToInt(object objInt)
        {
            if (objInt != null && IsInt(objInt.ToString()))
            {
                int intValue;
                int.TryParse(objInt.ToString(), out intValue);
                return intValue;
            }
            return 0;
        }

        /// <summary> 
        /// 转int
        /// </summary> 
        /// <param name="number"></param> 
        /// <returns></returns> 
        public static int ToInt(decimal number)
        {
            return Convert.ToInt32(number);
        }


        #region 赋值转换
        /// <summary>
        /// Null or empty text gives '0'. Otherwise char.TryParse needs exactly one character: "A"
        /// gives 'A', while "AB" fails and leaves result as '\0', not '0'.
        /// </summary>
        public static char ConvertToChar(string value)
        {
            char result = '0';
            if (string.IsNullOrEmpty(value))
                return result;
            char.TryParse(value, out result);
            return result;
        }

        /// <summary>
        /// Only null or empty text maps to 0; any other text must be a valid int, or
        /// Convert.ToInt32 throws.
        /// </summary>
        public static int ConvertToInt32(string value)
        {
            int result = 0;
            if (string.IsNullOrEmpty(value))
                return result;
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Works like ConvertToInt32 but first removes every "logo.gif" substring, so
        /// "600000logo.gif" converts to 600000.
        /// </summary>
        public static int ConvertToInt32FromTime(string value)
        {
            int result = 0;
            if (string.IsNullOrEmpty(value))
                return result;
            //证券账户代码取出后带logo.gif 问题
            if (value.Contains("logo.gif"))
            {
                value = value.Replace("logo.gif", "");
            }
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Turns null into an empty string; any other value, including whitespace, is returned
        /// unchanged.
        /// </summary>
        public static string ConvertToString(string value)
        {
            string result = "";
            if (string.IsNullOrEmpty(value))
                return result;
            return value;
        }
        #endregion

        /// <summary>
        /// Expands exponent notation into plain decimal text, so "2E3" becomes "2000", parsed with
        /// the current culture; text without 'E' or 'e' is returned as is, unchecked. The argument
        /// must not be null, and NumberStyles.Float does not allow thousands commas.
        /// </summary>
        public static string ConverTODecimal(string str)
        { 
            Decimal a = 0.0M;
            //支持"E"表示法
            if (str.Contains("E") || str.Contains("e"))
            {
                a = decimal.Parse(str, System.Globalization.NumberStyles.Float);
                return a.ToString();
            }
            return str;
        }
    }

    public static class Utility
    {
        /// <summary>
        /// 将日期字符串转换为yyyyMMdd格式的整数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int ConvertToData(string value)
        {
            int i = 0;
            DateTime dt;
            if (DateTime.TryParse(value, out dt))
            {
                string year = dt.Year + dt.Month.ToString("00") + dt.Day.ToString("00");
                i = Convert.ToInt32(year);
            }
            return i;
        }

        public static int ConvertToInt(DateTime dt)
        {
            // dt.Year is an int, so + with a string concatenates its digits rather than adding.
            string year = dt.Year + dt.Month.ToString("00") + dt.Day.ToString("00");
            return Convert.ToInt32(year);
        }

        /// <summary>
        /// 文件移动
        /// </summary>
        /// <param name="filePath"></param>
        public static void FileMove(string filePath)
        {
            System.IO.FileInfo file = new System.IO.FileInfo(filePath);
            string destRoot = file.DirectoryName + "\\" + "处理成功";
            if (!System.IO.Directory.Exists(destRoot))
                System.IO.Directory.CreateDirectory(destRoot);

            string destPath = destRoot + "\\" + file.Name;

            if (System.IO.File.Exists(destPath))
                System.IO.File.Delete(destPath);
            file.MoveTo(destPath);
        }
    }

    /// <summary>
    /// Base64加密解密帮助类
    /// </summary>
    public class Base64Helper
    {
        /// <summary>
        /// Base64加密
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string Base64Encode(string source)
        {
            // The one-argument encode and decode overloads both use UTF-8, so text encoded here
            // round-trips through Base64Decode(string).
            return Base64Encode(Encoding.UTF8, source);
        }

        /// <summary>
        /// Base64加密
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string Base64Encode(Encoding encodeType, string source)
        {
            string result = string.Empty;
            // GetBytes runs outside the try, so a null source throws; the catch covers only
            // ToBase64String and then returns the source text unchanged.
            byte[] buffer = encodeType.GetBytes(source);
            try
            {
                result = Convert.ToBase64String(buffer);
            }
            catch
            {
                result = source;
            }
            return result;
        }

        /// <summary>
        /// Base64解密
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static string Base64Decode(string result)
        {
            return Base64Decode(Encoding.UTF8, result);
        }

        /// <summary>
        /// Base64解密
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static string Base64Decode(Encoding encodeType, string result)
        {
            string source = string.Empty;
            // FromBase64String runs outside the try, so malformed Base64 throws FormatException
            // instead of falling back. Only a failure in GetString returns the encoded text
            // unchanged.
            byte[] buffer = Convert.FromBase64String(result);
            try
            {
                source = encodeType.GetString(buffer);
            }
            catch
            {
                source = result;
            }
            return source;
        }

    }

}
