/*
 * Delegate for reporting progress on an id, answering success through a callback.
 */
using System;
namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
