/*
 * Pairs a user name with a date and converts it to and from the text "username | date". fromString
 * splits on the same separator with the pipe backslash-escaped and reads parts 0 and 1, so the
 * text must contain the separator; ToString writes exactly the form fromString reads.
 */
using System;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition
{
	public class HistoryInfo
	{
		public const string HISTORY_INFO_SEPARATOR = " | ";
		public const string HISTORY_INFO_SPLIT_SEPARATOR = " \\| ";

		private MtDate _date;
		private string _username;

		public static HistoryInfo fromString(string value)
		{
			string[] parts = StringHelperClass.Split(value, HISTORY_INFO_SPLIT_SEPARATOR, true);
			HistoryInfo info = new HistoryInfo();
			info.Username = parts[0];
			info.Date = MtDate.asDate(parts[1]);
			return info;
		}

		public virtual MtDate Date
		{
			get
			{
				return _date;
			}

			set
			{
				_date = value;
			}

		}

		public virtual string Username
		{
			get
			{
				return _username;
			}

			set
			{
				_username = value;
			}

		}

		public override string ToString()
		{
			return _username + HISTORY_INFO_SEPARATOR + _date.ToString();
		}
	}
}
