/*
 * Plain holder for one package relationship entry: its id, type, target and target mode. The
 * constructor assigns each value through its setter without checking, so nulls are kept as given.
 */
namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical
{
	public class Relation
	{
		private string _id;
		private string _type;
		private string _target;
		private string _targetMode;

		public Relation(string id,string type,string target, string targetMode)
		{
			this.Id = id;
			this.TargetMode = targetMode;
			this.Type = type;
			this.Target = target;
		}

		public string Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		public string Type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		public string Target
		{
			get
			{
				return _target;
			}
			set
			{
				_target = value;
			}
		}

		public string TargetMode
		{
			get
			{
				return _targetMode;
			}
			set
			{
				_targetMode = value;
			}
		}
	}
}
