namespace Shared.Core.Extender
{
    public static class ObjectExtender
    {
        /// <summary>
        /// The object as T, or default when it is not a T.
        /// </summary>
        public static T CastObject<T>(this object obj)
        {
            return obj is T t ? t : default;
        }

        /// <summary>
        /// True when there is no object.
        /// </summary>
        public static bool IsNull(this object obj)
        {
            return obj == null;
        }
    }
}
