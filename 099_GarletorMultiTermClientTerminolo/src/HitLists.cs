/*
 * Declares three named List subclasses, one each for term hits, recognition hits and hit
 * positions, none adding members.
 */
using System.Collections.Generic;

namespace Garletor.MultiTerm.Client.TerminologySearch
{
    public class TermHitList : List<ITermHit>
    {
    }
    
    public class TermRecognitionHitList : List<ITermRecognitionHit>
    {
    }

    public class TermRecognitionHitPositionList : List<ITermRecognitionHitPosition>
    {
    }
}
