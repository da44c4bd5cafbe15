namespace Garletor.Core.Processing.Alignment.Common
{
	/// <summary>
	/// The shape of an alignment: how many source (left) and target (right) segments it joins. The implicit kinds
	/// come of segments that were split or inserted after the alignment; execution and generated tag alignments are
	/// made by the program, not the aligner, and are never offered for confirmation.
	/// </summary>
	public enum AlignmentType
	{
		OneToOne,
		OneToMany,
		ManyToOne,
		ManyToMany,
		UnalignedSource,
		UnalignedTarget,
		OneToNull,
		NullToOne,
		ManyToNull,
		ManyToManyImplicitSource,
		ManyToManyImplicitTarget,
		ManyToManuImplicitNull,
		OneToManyImplicitSource,
		OneToManyImplicitTarget,
		ManyToNullImplicitSource,
		ManyToOneImplcitTarget,
		Execution,
		GeneratedTag
	}
}
