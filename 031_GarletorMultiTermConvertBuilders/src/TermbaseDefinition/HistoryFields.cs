/*
 * Ordered list of HistoryField objects with add, remove and enumeration, plus lookups by position,
 * by Label and by type.
 */
using System;
using System.Collections;

using Garletor.MultiTerm.Convert.Utility;

namespace Garletor.MultiTerm.Convert.Builders.TermbaseDefinition
{
	public class HistoryFields
	{
		private ArrayList items;

		public HistoryFields()
		{
			items = new ArrayList();
		}
		public int Add(string label, HistoryFieldTypes type)
		{		
			return items.Add(new HistoryField(label, type));
		}
		public int Add(HistoryField field)
		{		
			return items.Add(field);
		}
		public void Remove(HistoryField field)
		{
			items.Remove(field);
		}
		public void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}
		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
		public int Count
		{
			get { return items.Count; }
		}
		public HistoryField this[int index]
		{
			get { return (HistoryField)items[index]; }
		}
		/// <summary>
		/// Compares Label, not RenamedLabel; the first match wins and null means no match.
		/// </summary>
		public HistoryField this[string label]
		{
			get 
			{
                for (int i = 0; i < items.Count; i++)
                {
                    HistoryField field = (HistoryField)items[i];
                    if (field.Label == label)
                    {
                        return field;
                    }
                }
				
                return null;
			}
		}
		/// <summary>
		/// Returns the first field of the given type or null; CreateHistory treats null as an
		/// absent item, and an absent date then becomes the current time.
		/// </summary>
		public HistoryField this[HistoryFieldTypes type]
		{
			get 
			{
                for (int i = 0; i < items.Count; i++)
                {
                    HistoryField field = (HistoryField)items[i];
                    if (field.Type == type)
                    {
                        return field;
                    }
                }
				
                return null;
			}
		}
	}
}
