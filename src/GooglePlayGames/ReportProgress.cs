/*
 * Declares an internal callback taking an id, a progress value and a bool completion callback.
 */
using System;

namespace GooglePlayGames
{
	internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
