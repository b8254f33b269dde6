/*
 * Holds one print request as plain settable values: a label file, a command string, a printer
 * name, two integer counts, a list of column names and a nested list of values. The empty
 * constructor leaves the strings and lists null and the counts zero until callers assign them.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace IxsaTix.Entity
{
	public class CommandEntity
	{
		private string labelFile;

		private string command;

		private string printerName;

		private int printCount;

		private int printCopy;

		private List<string> columnName;

		private List<List<string>> valueList;

		public string LabelFile
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return labelFile;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				labelFile = value;
			}
		}

		public string Command
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return command;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				command = value;
			}
		}

		public string PrinterName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return printerName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				printerName = value;
			}
		}

		public int PrintCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return printCount;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				printCount = value;
			}
		}

		public int PrintCopy
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return printCopy;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				printCopy = value;
			}
		}

		/// <summary>
		/// The setter stores the given list itself, so later changes made by the caller show here
		/// too.
		/// </summary>
		public List<string> ColumnName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return columnName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				columnName = value;
			}
		}

		/// <summary>
		/// The same holds for the nested list: neither the outer list nor the inner lists are
		/// created or copied here.
		/// </summary>
		public List<List<string>> ValueList
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return valueList;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				valueList = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CommandEntity()
		{
		}
	}
}
