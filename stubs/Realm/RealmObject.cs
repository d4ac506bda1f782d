// Stand-in for Realm (not served here): only the members this project calls, written from its callers.
using System;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Realms
{
    /// <summary>
    /// The stand-in stores the objects themselves, so they are never managed: woven properties
    /// read and write their own fields, and the Get/Set...Value accessors below are never reached.
    /// </summary>
    public abstract class RealmObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This is always false here; in Realm it turns true once the object is added to a realm.
        /// </summary>
        [JsonIgnore]
        public bool IsManaged => false;

        protected void RaisePropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected RealmInteger<T> GetRealmIntegerValue<T>(string propertyName) where T : struct => throw Unmanaged();

        protected void SetRealmIntegerValue<T>(string propertyName, RealmInteger<T> value) where T : struct => throw Unmanaged();

        protected void SetRealmIntegerValueUnique<T>(string propertyName, RealmInteger<T> value) where T : struct => throw Unmanaged();

        protected string GetStringValue(string propertyName) => throw Unmanaged();

        protected void SetStringValue(string propertyName, string value) => throw Unmanaged();

        protected bool GetBooleanValue(string propertyName) => throw Unmanaged();

        protected void SetBooleanValue(string propertyName, bool value) => throw Unmanaged();

        protected double GetDoubleValue(string propertyName) => throw Unmanaged();

        protected void SetDoubleValue(string propertyName, double value) => throw Unmanaged();

        protected float GetSingleValue(string propertyName) => throw Unmanaged();

        protected void SetSingleValue(string propertyName, float value) => throw Unmanaged();

        protected DateTimeOffset GetDateTimeOffsetValue(string propertyName) => throw Unmanaged();

        protected void SetDateTimeOffsetValue(string propertyName, DateTimeOffset value) => throw Unmanaged();

        protected DateTimeOffset? GetNullableDateTimeOffsetValue(string propertyName) => throw Unmanaged();

        protected void SetNullableDateTimeOffsetValue(string propertyName, DateTimeOffset? value) => throw Unmanaged();

        private static Exception Unmanaged() => new InvalidOperationException("The Realm stand-in keeps objects unmanaged.");
    }
}
