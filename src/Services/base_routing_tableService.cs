/*
 * Provides the service for base_routing_table rows. Its Add writes one route inside a transaction,
 * fills the route fields from the posted data, and stamps the creator and the time.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using DORDEBEX_Core;
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Core.ManageUser;
using DORDEBEX_Core.Utilities;
using DORDEBEX_Entity.DomainModels;
using RaldaDex.IRepositories;
using RaldaDex.IServices;
using System;
using System.Linq.Expressions;

namespace RaldaDex.Services
{
	public class base_routing_tableService : ServiceBase<base_routing_table, Ibase_routing_tableRepository>, Ibase_routing_tableService
	{
		private readonly IHttpContextAccessor _httpContextAccessor;
		private readonly Ibase_routing_tableRepository _repository;//访问数据库

		/// <summary>
		/// This constructor calls Init and leaves the two private fields unset; the container
		/// builds the service through the other constructor.
		/// </summary>
		public base_routing_tableService(Ibase_routing_tableRepository repository)
		: base(repository)
        {
			Init(repository);
		}

		public static Ibase_routing_tableService Instance
		{
			get { return AutofacContainerModule.GetService<Ibase_routing_tableService>(); }
		}

		/// <summary>
		/// The attribute makes ActivatorUtilities, used by the registration in Program, choose this
		/// constructor and supply the HTTP context accessor.
		/// </summary>
		[ActivatorUtilitiesConstructor]
		public base_routing_tableService(
			Ibase_routing_tableRepository dbRepository,
			IHttpContextAccessor httpContextAccessor
			)
		: base(dbRepository)
		{
			_httpContextAccessor = httpContextAccessor;
			_repository = dbRepository;
		}

		public override WebResponseContent Add(SaveModel saveDataModel)
        {
			WebResponseContent webResponse = new WebResponseContent();
			try
            {
                // The row is written inside DbContextBeginTransaction, and the OK response
                // returned by the lambda becomes the method's return value.
                webResponse = repository.DbContextBeginTransaction(() =>
                {
					base_routing_table base_routing = new base_routing_table();
					// route_began, route_end and route_area are each read with ToString, so a null
					// value throws before the row is added.
					base_routing.route_began = saveDataModel.MainData["route_began"].ToString();
					base_routing.route_end = saveDataModel.MainData["route_end"].ToString();
					base_routing.route_area =saveDataModel.MainData["route_area"].ToString();
					// The creator comes from the current user, not from the posted data.
					base_routing.route_creator = UserContext.Current.UserName;
					base_routing.route_createtime = DateTime.Now;
					repository.Add(base_routing, true);
					return WebResponseContent.Instance.OK("新增成功", null);
                });
			}
			catch (Exception e)
			{
				// Any failure is rethrown with a fixed prefix and the original message only; the
				// inner exception is not attached.
				throw new Exception("添加路由信息数据错误,错误消息:" + e.Message);
			}
			return webResponse;
		}
	}
}
