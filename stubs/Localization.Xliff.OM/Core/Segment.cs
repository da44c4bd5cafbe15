// Stand-in for Localization.Xliff.OM.Core.Segment (XLIFF 2.0 object model): a segment of a unit.
namespace Localization.Xliff.OM.Core
{
	public class Segment : ContainerResource
	{
		private readonly Inherited<bool> _canResegment = new Inherited<bool>(true);

		public Segment()
		{
		}

		public Segment(string id) : base(id)
		{
		}

		/// <summary>
		/// When not set on the segment, that of its unit.
		/// </summary>
		public bool CanResegment
		{
			get => _canResegment.Value;
			set => _canResegment.Own = value;
		}

		public TranslationState State { get; set; }

		public string SubState { get; set; }

		internal Inherited<bool> CanResegmentValue => _canResegment;
	}
}
