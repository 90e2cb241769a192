using System;
using System.Collections.Generic;

/// <summary>
/// Counts requests per key (the caller's IP address) over the last minute, for all pages of the
/// application alike.
/// </summary>
public class RateLimiter
{
    private static readonly Dictionary<string, Queue<DateTime>> requests = new Dictionary<string, Queue<DateTime>>();
    private static readonly TimeSpan window = TimeSpan.FromMinutes(1);

    /// <summary>
    /// Records one request for key and returns true while key has made at most maxRequests
    /// requests in the last minute; false once it has made more.
    /// </summary>
    public bool TryAcquire(string key, int maxRequests)
    {
        DateTime now = DateTime.UtcNow;
        lock (requests)
        {
            Queue<DateTime> times;
            if (!requests.TryGetValue(key, out times))
            {
                times = new Queue<DateTime>();
                requests[key] = times;
            }
            while (times.Count > 0 && now - times.Peek() > window)
                times.Dequeue();
            times.Enqueue(now);
            return times.Count <= maxRequests;
        }
    }
}
