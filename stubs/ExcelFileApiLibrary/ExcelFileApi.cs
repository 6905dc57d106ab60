// Stand-in for the vendor's ExcelFileApiLibrary: one password-protected .xlsx file at a time, opened,
// read by cell and saved through EPPlus 4.5.3.3.
using System.IO;
using OfficeOpenXml;

namespace ExcelFileApiLibrary
{
	public static class ExcelFileApi
	{
		private static ExcelPackage _package;

		/// <summary>The .xlsx file the next OpenOrCreateFileWithPassword works on.</summary>
		public static string FilePath;

		/// <summary>Opens FilePath with the password; a missing file is created on save.</summary>
		public static void OpenOrCreateFileWithPassword(string password)
		{
			_package = new ExcelPackage(new FileInfo(FilePath), password);
		}

		/// <summary>Text of the cell (row and column from 1); null when the sheet is missing.</summary>
		public static string GetCellValue(string sheet, int row, int column)
		{
			return _package.Workbook.Worksheets[sheet]?.Cells[row, column].Text;
		}

		/// <summary>Saves the open file with the password and closes it; does nothing when none is open.</summary>
		public static void SaveWithPasswordAndClose(string password)
		{
			if (_package != null)
			{
				_package.Save(password);
				_package.Dispose();
				_package = null;
			}
		}
	}
}
