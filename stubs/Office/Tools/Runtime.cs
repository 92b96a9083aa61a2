// Stand-in for Microsoft.VisualStudio.Tools.Applications.Runtime (VSTO runtime): the attribute that marks ThisAddIn.
using System;

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int order) { Order = order; }

        public int Order { get; }
    }
}
