/*
 * Defines two attributes, each holding one string, a comment or a version code, set through an
 * internal constructor.
 */
using System;

namespace Shared.Business
{
    public class VersionCommentAttribute : Attribute
    {
        public string Comment { get; set; }

        internal VersionCommentAttribute(string s)
        {
            Comment = s;
        }
    }

    public class VersionCodeAttribute : Attribute
    {
        public string VersionCode { get; set; }

        internal VersionCodeAttribute(string s)
        {
            VersionCode = s;
        }
    }
}
