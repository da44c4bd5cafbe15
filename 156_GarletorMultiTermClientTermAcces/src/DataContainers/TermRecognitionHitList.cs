/*
 * Declares three named collection types, each a generic List of recognition hits, hit positions or
 * term-hit interface values, adding nothing beyond an empty parameterless constructor.
 */
using Interfaces = Garletor.MultiTerm.Client.TermAccess.Interfaces;
using TermRecognition = Garletor.MultiTerm.Client.TermAccess.TermRecognition;

namespace Garletor.MultiTerm.Client.TermAccess.DataContainers
{
    public class TermRecognitionHitList : System.Collections.Generic.List<TermRecognition.TermRecognitionHit>
    {
        public TermRecognitionHitList()
		{
		}
    }

    public class TermRecognitionHitPositionList : System.Collections.Generic.List<TermRecognition.TermRecognitionHitPosition>
    {
        public TermRecognitionHitPositionList()
		{
        }
	}

    /// <summary>
    /// Typed on the interface, so any ITermHit implementation can be stored.
    /// </summary>
    public class TermHitList : System.Collections.Generic.List<Interfaces.ITermHit>
    {
		public TermHitList()
        {
        }
	}
}
