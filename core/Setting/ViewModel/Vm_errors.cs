/*
 * Tracks which parameters failed validation, keyed by upper-cased Guid text so that "abc" and
 * "ABC" count as one entry.
 */
using System.Collections.Generic;
using GalaSoft.MvvmLight;

namespace Zenvavan.TalvaVel.Tools.Setting.ViewModel
{
    /// <summary>The parameters (by Guid) whose last validation failed.</summary>
    public class Vm_errors : ObservableObject
    {
        private readonly HashSet<string> invalid = new HashSet<string>();

        public bool HasErrors => invalid.Count > 0;

        public void Validate(string guid, bool valid)
        {
            var key = guid.ToUpperInvariant();
            // Add and Remove return false when the set is unchanged, so HasErrors is raised only
            // when a parameter actually enters or leaves the set.
            if (valid ? invalid.Remove(key) : invalid.Add(key))
                RaisePropertyChanged(nameof(HasErrors));
        }
    }
}
