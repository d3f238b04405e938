// Stand-in for the Java interop base types of Xamarin.Android: plain .NET objects here.
using System;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            IsDisposed = true;
        }
    }

    public interface ICharSequence
    {
    }

    public class String : Object, ICharSequence
    {
        private readonly string value;

        public String(string value)
        {
            this.value = value;
        }

        public override string ToString() => value;
    }
}

namespace Java.Net
{
    public class URISyntaxException : Exception
    {
        public URISyntaxException(string message) : base(message)
        {
        }
    }
}

namespace Java.Util
{
    /// <summary>
    /// A locale as language and country.
    /// </summary>
    public class Locale : Java.Lang.Object
    {
        public Locale(string language, string country)
        {
            Language = language;
            Country = country;
        }

        public string Language { get; }

        public string Country { get; }

        public string ToLanguageTag() => string.IsNullOrEmpty(Country) ? Language : Language + "-" + Country;
    }
}
