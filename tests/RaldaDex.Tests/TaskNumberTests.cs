/*
 * Calls GetTaskNumber directly with a service and repository taken from a DI scope of the
 * fixture's app, checking how it numbers tasks and that a failing repository makes it throw.
 */
using System;
using System.Linq;
using DORDEBEX_Core.EFDbContext;
using Microsoft.Extensions.DependencyInjection;
using RaldaDex.IRepositories;
using RaldaDex.IServices;
using RaldaDex.Repositories;
using Xunit;

namespace RaldaDex.Tests
{
    [Collection("app")]
    public class TaskNumberTests
    {
        private readonly AppFixture _app;

        public TaskNumberTests(AppFixture app) => _app = app;

        [Fact]
        public void GetTaskNumber_gives_one_new_number_or_four_joined_and_no_number_when_the_query_fails()
        {
            using var scope = _app.App.Services.CreateScope();
            var service = scope.ServiceProvider.GetRequiredService<Idt_task_numberService>();
            var repository = scope.ServiceProvider.GetRequiredService<Idt_task_numberRepository>();

            // Asking for one number yields a plain numeric string.
            long first = long.Parse(service.GetTaskNumber(repository, 1));
            // Asking for four yields them joined with semicolons, and RemoveEmptyEntries drops any
            // empty piece, such as one after a trailing separator.
            string[] four = service.GetTaskNumber(repository, 4).Split(';', System.StringSplitOptions.RemoveEmptyEntries);

            // The four follow straight after the single number, newest first: if first is 100, the
            // parts read 104, 103, 102, 101.
            Assert.Equal(new[] { first + 4, first + 3, first + 2, first + 1 }, four.Select(long.Parse));

            // A VOLContext disposed before use makes the query fail, and GetTaskNumber must throw
            // rather than hand back an empty number.
            var closed = new VOLContext();
            closed.Dispose();
            Assert.ThrowsAny<Exception>(() => service.GetTaskNumber(new dt_task_numberRepository(closed), 4));
        }
    }
}
