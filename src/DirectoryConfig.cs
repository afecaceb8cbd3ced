/*
 * Keeps the last import path as plain text in ValuationImportDirectory.config in the application
 * base directory. The first Instance access reads the file, or starts from "" when the file is
 * absent, and changes to LastConfig reach disk only when Save is called.
 */
using System;
using System.IO;

namespace O.Menu.Manage.ValuationImport
{
    /// <summary>
    /// 上次导入的文件路径（单件模式），保存在程序目录的设置文件中
    /// </summary>
    public class DirectoryConfig
    {
        private static readonly string CNS_FILE = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ValuationImportDirectory.config");

        private static DirectoryConfig _instance = null;

        /// <summary>
        /// 实例
        /// </summary>
        public static DirectoryConfig Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DirectoryConfig { LastConfig = File.Exists(CNS_FILE) ? File.ReadAllText(CNS_FILE) : "" };
                }
                return _instance;
            }
        }

        /// <summary>
        /// 上次导入的路径
        /// </summary>
        public string LastConfig { get; set; }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            // Replaces the whole file; a null LastConfig leaves it empty.
            File.WriteAllText(CNS_FILE, this.LastConfig);
        }
    }
}
