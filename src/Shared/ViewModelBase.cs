/*
 * Adds nothing to the property-change notifying base it derives from.
 */
using System;

namespace Shared
{
    class ViewModelBase : BasePropertyChanged
    {
    }
}
