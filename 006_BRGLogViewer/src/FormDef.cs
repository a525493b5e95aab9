namespace BRGLogViewer
{
	/// <summary>
	/// Values shared by the viewer's forms.
	/// </summary>
	public static class FormDef
	{
		/// <summary>
		/// Item indexes of LogSelectConditionForm.comboLogType, in the designer's order.
		/// </summary>
		public enum LOG_TYPE
		{
			ALL = 0,
			INFORMATION = 1,
			WARNING = 2,
			ERROR = 3,
			CRITICAL = 4,
			DEBUG = 5,
			UNKNOWN = 6,
		}
	}
}
