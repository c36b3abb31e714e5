namespace tools
{
	/// <summary>
	/// Outcome of a tools call; a failed one carries the header and message MainForm.ErrorCheck
	/// shows.
	/// </summary>
	public class ToolsResult
	{
		private bool m_Failed;
		private string m_Header;
		private string m_Result;

		public ToolsResult()
		{
			m_Failed = false;
			m_Header = "";
			m_Result = "";
		}

		public ToolsResult( string header, string result )
		{
			m_Failed = true;
			m_Header = header;
			m_Result = result;
		}

		public bool Failed
		{
			get { return m_Failed; }
		}

		public string Header
		{
			get { return m_Header; }
		}

		public string Result
		{
			get { return m_Result; }
		}
	}
}
