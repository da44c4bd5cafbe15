using System.Collections.Generic;
using Garletor.Core.Api.DataAccess;

namespace Garletor.Core.DataAccess
{
	/// <summary>
	/// This class assists the IObjectGraphSerializer when building the SQL in multiple queries
	/// </summary>
	public class MultiQueryBuilder
	{
		private DBContext               _context;
		/// <summary>
		/// When true, each query after AddSQL gets its own QueryParams, numbered on from where the
		/// last one stopped.
		/// </summary>
		private bool                    _multipleParamSets;
		private List<string>            _sqlQueries = new List<string>();
		private QueryParams             _paramAllocator;

		private List<RelationshipInfo>	_relationships = new List<RelationshipInfo>();
		/// <summary>
		/// Without multiple parameter sets this list stays empty and everything goes through
		/// _paramAllocator.
		/// </summary>
		private List<QueryParams>       _paramAllocators = new List<QueryParams>();

		/// <summary>
		/// Constructor for creating an instance of this class
		/// </summary>
		/// <param name="context">DBContext class</param>
		/// <param name="multipleParamSets">Flag to determine if a new parameter set is started for each query</param>
		public MultiQueryBuilder(DBContext context, bool multipleParamSets)
		{
			_context = context;
			_multipleParamSets = multipleParamSets;
			_paramAllocator = new QueryParams(context);

			if (_multipleParamSets)
			{
				// The first allocator is added here; AddSQL adds one more for each query.
				_paramAllocators = new List<QueryParams>();
				_paramAllocators.Add(_paramAllocator);
			}
		}

		/// <summary>
		/// Get the number of SQL queries we have built
		/// </summary>
		public int NumQueries { get { return _sqlQueries.Count; } }

		/// <summary>
		/// Get the QueryParams instance that is currently in use
		/// </summary>
		public QueryParams ParamAllocator { get { return _paramAllocator; } }
	    /// <summary>
	    /// Callers bind each allocator in this list to its own command.
	    /// </summary>
	    public List<QueryParams> ParamAllocatorList { get { return _paramAllocators; } }

		/// <summary>
		/// Add a new SQL statement - this will be added to the SQL query list
		/// </summary>
		public void AddSQL(string sqlText)
		{
			//push the latest SQL into our sqlQueries array
			_sqlQueries.Add(sqlText);

			//If we are using multiple param sets, then we need to create a new allocator
			//starting wher the last allocator left off
			if (_multipleParamSets)
			{
				// Parameter names do not clash across queries: if the first set starts at 0 and
				// holds 3 params, the next one starts at P3.
				var newOffset = _paramAllocator.Offset + _paramAllocator.NumParams;
				_paramAllocator = new QueryParams(_context, newOffset);
				_paramAllocators.Add(_paramAllocator);
			}
		}

		/// <summary>
		/// Add a relationship to our list of relationships that we have built queries for
		/// </summary>
		public void AddRelationship(RelationshipInfo relationship)
		{
			_relationships.Add(relationship);
		}

		/// <summary>
		/// Get the SQL queries we built
		/// </summary>
		public string[] SQLQueries { get { return _sqlQueries.ToArray(); } }


		/// <summary>
		/// Get a string that will represent a param in the current batched query
		/// </summary>
		public string CmdParam(object paramValue)
		{
			// The name is drawn from the current allocator, so values must be added before the
			// matching AddSQL call.
			return _paramAllocator.CmdParam(paramValue);
		}

		/// <summary>
		/// This method wires up child relationships that the IObjectGraphSerializer built queries for
		/// </summary>
		public void WireUpRelationships(System.Data.DataSet ds)
		{
			//this iterates the relationships we built and wires up the appropriate child tables in the dataset result
			var childIndex = 1;									// this is the index into the DataSet.Tables array

			// Relationships must be added in the same order their result tables appear; table 0 is
			// the master, so child tables start at 1.
			for (var i = 0; i < _relationships.Count; i++)
			{
				var rel = _relationships[i];
				var relMap = rel.RelationshipMap;

				if (rel.RelationshipName != null)
				{
					// BelongsTo or override key: the master table is the parent and the next child
					// table is the child.
					if (relMap.RelationshipType == RelationshipType.BelongsTo ||
						!string.IsNullOrEmpty(rel.OverrideTargetTableKeyColumn))
					{
						//for this case, the mappings were defined on the master entity
						ds.Relations.Add(new System.Data.DataRelation(rel.RelationshipName,
																	ds.Tables[rel.SourceTableDataSetIndex].Columns[relMap.SourceTableKeyColumn],
																	ds.Tables[childIndex++].Columns[rel.OverrideTargetTableKeyColumn ?? relMap.TargetTableKeyColumn]));
					}
					else if (relMap.RelationshipType == RelationshipType.ManyManyEntities)
					{
						// The link table follows the source table and is joined to the source key
						// column.
						ds.Relations.Add(new System.Data.DataRelation(rel.RelationshipName + "_Link",
																	ds.Tables[rel.SourceTableDataSetIndex].Columns[relMap.SourceTableKeyColumn],
																	ds.Tables[childIndex].Columns[relMap.LinkSourceKey]));

						// The target entity table comes right after the link table and becomes the
						// parent of the link rows.
						ds.Relations.Add(new System.Data.DataRelation(rel.RelationshipName,
																	ds.Tables[childIndex + 1].Columns[relMap.TargetTableKeyColumn],
																	ds.Tables[childIndex].Columns[relMap.LinkTargetKey]));

						//for this one, the first index contains link table data - the second is the actual (Entity) data
						childIndex = childIndex + 2;
					}
					else
					{
						//this is the "HasMany" and "HasCustomModel" case
						ds.Relations.Add(new System.Data.DataRelation(rel.RelationshipName,
																	ds.Tables[childIndex++].Columns[ rel.OverrideTargetTableKeyColumn ?? relMap.TargetTableKeyColumn],
																	ds.Tables[rel.SourceTableDataSetIndex].Columns[relMap.SourceTableKeyColumn]));
					}
				}
			}
		}
	}
}
