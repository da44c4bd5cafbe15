/*
 * Keeps an ordered list of DescriptiveField objects with add, remove, enumeration and lookup by
 * position or label; the copy constructor deep-copies each field.
 */
using System;
using System.Collections;

using Garletor.MultiTerm.Convert.Utility;

namespace Garletor.MultiTerm.Convert.Builders.TermbaseDefinition
{
	public class DescriptiveFields
	{		
		private ArrayList items;
        private DescriptiveField parentField;		
        
        public DescriptiveFields()
		{
			items = new ArrayList();
		}
		public DescriptiveFields(DescriptiveFields other)
		{
			items = new ArrayList();			
			// A null source gives an empty collection.
			if (other == null)
			{
				return;
			}
			for (int i = 0; i < other.Count; i++)
			{
				items.Add(new DescriptiveField(other[i]));
			}
		}		
		
		public void Clear()
		{
			items.Clear();
		}
		public int Add(string label)
		{		
			// Add returns the position of the new item.
			return items.Add(new DescriptiveField(label));
		}
		public int Add(DescriptiveField field)
		{		
			return items.Add(field);
		}
		public void Remove(DescriptiveField field)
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
		public DescriptiveField this[int index]
		{
			get { return (DescriptiveField)items[index]; }
		}
		/// <summary>
		/// Matches Label, not RenamedLabel, and returns the first match, or null when there is
		/// none.
		/// </summary>
		public DescriptiveField this[string label]
		{
			get 
			{
                for (int i = 0; i < items.Count; i++)
                {
                    DescriptiveField field = (DescriptiveField)items[i];
                    if (field.Label == label)
                    {
                        return field;
                    }
                }
				return null;
			}
		}        

        /// <summary>
        /// Nothing in this class sets ParentField.
        /// </summary>
        public DescriptiveField ParentField { get => this.parentField; set => this.parentField = value; }
    }
}
