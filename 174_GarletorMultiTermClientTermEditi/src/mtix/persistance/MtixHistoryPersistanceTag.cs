/*
 * Exposes a history record, a user name plus a date, as one string value over an element holding
 * transac and date descendants. Value joins the two through HistoryInfo on read and splits them on
 * write. The private Username and Date properties look up their element again on every access, so
 * nothing is cached between calls, and date text passes through MtDate in both directions.
 */
using System.Xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.persistance
{
	public class MtixHistoryPersistanceTag : MtixPersistanceTag
	{
		public MtixHistoryPersistanceTag(XmlNode xmlNode, SchemaTag schemaTag, PersistanceRoot persistanceRoot)
			: base(xmlNode, schemaTag, persistanceRoot)
		{
		}

		/// <summary>
		/// Overrides Value without calling base, so a history edit never stores the previous text
		/// in the update attribute the way other MtixPersistanceTag values do.
		/// </summary>
		public override string Value
		{
			get
			{
				HistoryInfo info = new HistoryInfo();
				info.Username = Username;
				info.Date = Date;
				return info.ToString();
			}
			// HistoryInfo.fromString runs before either element is written; the user name is then
			// written before the date.
			set
			{
				HistoryInfo info = HistoryInfo.fromString(value);
				Username = info.Username;
				Date = info.Date;
			}
		}

		protected virtual internal XmlNode DateValueNode
		{
			get
			{
				// GetElementsByTagName searches all descendants in document order, so the first
				// date element anywhere below this one is used.
				XmlElement dateElement = (XmlElement)XmlElement.GetElementsByTagName("date")[0];
				return getValueNode(dateElement);
			}
		}

		protected virtual internal XmlNode UsernameValueNode
		{
			get
			{
				XmlElement usernameElement = (XmlElement)XmlElement.GetElementsByTagName("transac")[0];
				return getValueNode(usernameElement);
			}
		}

		private MtDate Date
		{
			get
			{
				XmlNode dateValueNode = DateValueNode;
				try
				{
					return MtDate.asDate(dateValueNode.Value);
				}
				catch (InvalidDateException e)
				{
					// An unparsable date is rethrown as DrarovexException, keeping the cause.
					throw new DrarovexException(StringResources.AbstractHistoryPersistanceTag_1, e);
				}
			}
			set
			{
				XmlNode dateValueNode = DateValueNode;
				dateValueNode.Value = MtDate.asString(value.Date);
			}
		}

		private string Username
		{
			get
			{
				XmlNode usernameValueNode = UsernameValueNode;
				return usernameValueNode.Value;
			}
			set
			{
				XmlNode usernameValueNode = UsernameValueNode;
				usernameValueNode.Value = value;
			}
		}
	}
}
