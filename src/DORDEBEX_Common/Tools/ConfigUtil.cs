/*
 * Loads configuration once per process. It reads appsettings.json from the app base directory if
 * the file exists, then environment variables, which override matching keys.
 */
using System;
using Microsoft.Extensions.Configuration;

namespace DORDEBEX_Common.Tools
{
    /// <summary>
    /// appsettings.json, overridden by environment variables
    /// </summary>
    public class ConfigUtil
    {
        public static IConfiguration GetConfiguration { get; } = new ConfigurationBuilder()
            .SetBasePath(AppContext.BaseDirectory)
            .AddJsonFile("appsettings.json", optional: true)
            .AddEnvironmentVariables()
            .Build();
    }
}
