/*
 * Declares Result, any object that can report its Status.
 */
namespace Com.Google.Android.Gms.Common.Api {
    public interface Result
    {
        Status getStatus();
    }
}
