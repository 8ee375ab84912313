/*
 * Hosts a web app that exposes service interfaces over a single POST route by reflection.
 * CreateApp registers the database context and every concrete IDependency class together with its
 * interfaces. It then maps /api/{table}/{method} to Invoke. Invoke finds the matching interface
 * method and binds arguments from the query string or JSON body. It calls the method on the scoped
 * instance and returns the result as JSON.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using DORDEBEX_Core.EFDbContext;
using DORDEBEX_Core.Extensions.AutofacManager;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RaldaDex
{
    public class Program
    {
        static void Main(string[] args)
        {
            CreateApp(args).Run();
        }

        /// <summary>
        /// 注册VOLContext、IHttpContextAccessor和所有IDependency类,映射 POST /api/{table}/{method}
        /// </summary>
        public static WebApplication CreateApp(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            builder.Services.AddScoped<VOLContext>();
            builder.Services.AddHttpContextAccessor();
            foreach (Type type in typeof(Program).Assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && typeof(IDependency).IsAssignableFrom(t)))
            {
                // ActivatorUtilities picks the constructor marked ActivatorUtilitiesConstructor
                // when one exists, which decides how classes with several constructors are built.
                builder.Services.AddScoped(type, provider => ActivatorUtilities.CreateInstance(provider, type));
                foreach (Type serviceType in type.GetInterfaces())
                {
                    // Every interface of the class resolves to that same scoped instance; when two
                    // classes implement one interface, the later registration wins for single
                    // resolution.
                    builder.Services.AddScoped(serviceType, provider => provider.GetRequiredService(type));
                }
            }
            var app = builder.Build();
            // Passes the built provider to AutofacContainerModule; static accessors such as
            // base_routing_tableService.Instance resolve through that module.
            AutofacContainerModule.ConfigServiceProvider(app.Services);
            app.MapPost("/api/{table}/{method}", Invoke);
            return app;
        }

        /// <summary>
        /// 调用I{table}Service的方法:只有一个参数时取请求体,多个参数时简单类型取查询字符串、其余取请求体
        /// </summary>
        private static async Task<IResult> Invoke(HttpContext context, string table, string method)
        {
            // For example, table base_routing_table looks up
            // RaldaDex.IServices.Ibase_routing_tableService, and an unknown table gives a null
            // type and so a 404. The first non-generic method with the exact name wins, and base
            // interfaces are searched before the interface itself.
            Type serviceType = typeof(Program).Assembly.GetType($"RaldaDex.IServices.I{table}Service");
            MethodInfo methodInfo = serviceType?.GetInterfaces().Append(serviceType).SelectMany(t => t.GetMethods())
                .FirstOrDefault(m => m.Name == method && !m.IsGenericMethodDefinition);
            if (methodInfo == null)
            {
                return Results.NotFound();
            }
            string body = await new System.IO.StreamReader(context.Request.Body).ReadToEndAsync();
            ParameterInfo[] parameters = methodInfo.GetParameters();
            object[] arguments = parameters.Select(p =>
            {
                bool simple = p.ParameterType.IsPrimitive || p.ParameterType.IsEnum || p.ParameterType == typeof(string) || p.ParameterType == typeof(Guid);
                // With two or more parameters, simple ones come from the query string and are
                // converted through JToken, so ?id=3 binds "3" to the int 3. A missing value takes
                // its default or null. A single parameter, or any complex one, is deserialized
                // from the whole body, so several complex parameters each receive the same body.
                if (parameters.Length > 1 && simple)
                {
                    string value = context.Request.Query[p.Name];
                    return value != null ? JToken.FromObject(value).ToObject(p.ParameterType) : p.HasDefaultValue ? p.DefaultValue : null;
                }
                return string.IsNullOrWhiteSpace(body) ? null : JsonConvert.DeserializeObject(body, p.ParameterType);
            }).ToArray();
            object result = methodInfo.Invoke(context.RequestServices.GetRequiredService(serviceType), arguments);
            if (result is Task task)
            {
                await task;
                // For a task, the method's value is awaited and then read from its Result property
                // by reflection, since the task's generic type is not known at compile time.
                result = task.GetType().GetProperty("Result")?.GetValue(task);
            }
            return Results.Content(JsonConvert.SerializeObject(result), "application/json");
        }
    }
}
