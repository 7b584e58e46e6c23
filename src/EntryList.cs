/*
 * A sealed named list of PathAvailabilityWatcher objects, adding nothing to List.
 */
using System.Collections.Generic;

namespace App
{
    public sealed class EntryList : List<PathAvailabilityWatcher>
    {
    }
}
