// Stand-in for the maker's ZenriVel.DotNetShared library (not available): the shared logger factory.
using Microsoft.Extensions.Logging;

namespace ZenriVel.DotNetShared;

public static class Global
{
    /// <summary>The factory every class takes its logger from. No providers are added here, so log entries go nowhere.</summary>
    public static ILoggerFactory LogFactory { get; } = LoggerFactory.Create(_ => { });
}
