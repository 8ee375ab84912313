/*
 * Serves bill_group_stock records through the generic ServiceBase layer, with nothing beyond
 * construction and a container lookup.
 */
using RaldaDex.IRepositories;
using RaldaDex.IServices;
using DORDEBEX_Entity.DomainModels;
using DORDEBEX_Core.BaseProvider;
using DORDEBEX_Core.Extensions.AutofacManager;
using DORDEBEX_Core.Utilities;
using Microsoft.AspNetCore.Http;
using System.Linq.Expressions;
using DORDEBEX_Core.Enums;
using Microsoft.Extensions.DependencyInjection;

namespace RaldaDex.Services
{
    public class bill_group_stockService : ServiceBase<bill_group_stock, Ibill_group_stockRepository>, Ibill_group_stockService, IService<bill_group_stock>, IDependency
    {
        private readonly IHttpContextAccessor _httpContextAccessor;
        /// <summary>
        /// Assigned only in the accessor-taking constructor; it stays null when the single-argument
        /// overload is used.
        /// </summary>
        private readonly Ibill_group_stockRepository _repository;//访问数据库

        public bill_group_stockService(Ibill_group_stockRepository repository)
        : base(repository)
        {
            // Calls Init, which the other overload skips.
            Init(repository);
        }

        /// <summary>
        /// Tells ActivatorUtilities to prefer this overload when it can resolve both arguments.
        /// </summary>
        [ActivatorUtilitiesConstructor]
        public bill_group_stockService(
            Ibill_group_stockRepository dbRepository,
            IHttpContextAccessor httpContextAccessor
            )
        : base(dbRepository)
        {
            _httpContextAccessor = httpContextAccessor;
            _repository = dbRepository;
        }

        public static Ibill_group_stockService Instance
        {
            // Fetches the service from the Autofac container on each access and does not cache it.
            get { return AutofacContainerModule.GetService<Ibill_group_stockService>(); } }
    }
}
