using System.IO;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// FileSystemPathが不正なパスであったときの例外
	/// </summary>
	public class InvalidFileSystemPathException : UserException
	{
		//
		//	constructor
		//
		public InvalidFileSystemPathException(string inObject , string inPath , CheckPathResultCode inCheckPathResult)	:	base(inObject + ":" + inCheckPathResult.ToString() + " " + inPath)
		{
		}
	}
	/// <summary>
	/// file pathが不正なパスであったときの例外
	/// </summary>
	public class InvalidFilePathException : InvalidFileSystemPathException
	{
		//
		//	constructor
		//
		public InvalidFilePathException(string inFilePath , CheckPathResultCode inCheckPathResult)	:	base("File" , inFilePath , inCheckPathResult)
		{
		}
	}
	/// <summary>
	/// folder pathが不正なパスであったときの例外
	/// </summary>
	public class InvalidFolderPathException : InvalidFileSystemPathException
	{
		//
		//	constructor
		//
		public InvalidFolderPathException(string inFolderPath , CheckPathResultCode inCheckPathResult)	:	base("Folder" , inFolderPath , inCheckPathResult)
		{
		}
	}
}
