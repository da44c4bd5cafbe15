/*
 * One quality estimation: system, numeric score, model, evaluation time and description, settable
 * only inside this assembly.
 */
using System;

namespace Garletor.TranslationStudio.Common.TQE
{
    public class Tqe
    {
        public string System { get; internal set; }
        public int Score { get; internal set; }
        public string Model { get; internal set; }
        public DateTime Timestamp { get; internal set; }
        public string Description { get; internal set; }
    }
}
