// Stand-in for DevExpress.DataAccess.ObjectBinding.HighlightedClassAttribute of the commercial
// DevExpress reporting product, which no registry here serves. The attribute only marks a class as a
// data source for the report designer's list; it carries nothing.
using System;

namespace DevExpress.DataAccess.ObjectBinding
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class HighlightedClassAttribute : Attribute
    {
    }
}
