/*
 * Static service locator: ConfigServiceProvider must store the root provider at startup before any
 * GetService call, and lookups prefer the current request's services.
 */
using System;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace DORDEBEX_Core.Extensions.AutofacManager
{
    public class AutofacContainerModule
    {
        private static IServiceProvider _provider;

        public static void ConfigServiceProvider(IServiceProvider serviceProvider)
        {
            _provider = serviceProvider;
        }

        /// <summary>
        /// 当前请求的容器,无请求时取根容器
        /// </summary>
        public static TService GetService<TService>() where TService : class
        {
            var requestServices = _provider.GetService<IHttpContextAccessor>()?.HttpContext?.RequestServices;
            // Outside a request, or when no IHttpContextAccessor is registered, the root provider
            // answers.
            return (requestServices ?? _provider).GetService<TService>();
        }
    }
}
