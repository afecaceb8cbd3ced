namespace O.Menu.Manage.ValuationImport
{
	/// <summary>
	/// 基金代码解析的结果
	/// </summary>
	public class FileNameInfo
	{
		/// <summary>
		/// 基金代码
		/// </summary>
		public string FundCode
		{
			get;
			set;
		}

		/// <summary>
		/// 文件路径
		/// </summary>
		public string FilePath
		{
			get;
			set;
		}
		//文件的日期
		public int FileDate
		{
			// Stored as a plain int; no date format is checked here.
			get;
			set;
		}
	}
}
