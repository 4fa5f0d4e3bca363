using System;
using System.Linq;
using Xunit;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Tests.Models
{
    public class ServiceRouteTests
    {
        [Fact]
        public void Get_GivesNameFunctionAndService()
        {
            var route = ServiceFunctions.ApproveOrder.Get();

            Assert.Equal("工作流审批", route.Name);
            Assert.Equal("submitTask", route.FunctionId);
            Assert.Equal("fc-pubcomp-workflow", route.Service);
            Assert.Equal(ServiceTypes.Http, route.ServiceType);
        }

        [Fact]
        public void EveryFunctionButLogout_HasItsOwnNumberAndRoute()
        {
            var all = Enum.GetValues(typeof(ServiceFunctions)).Cast<ServiceFunctions>().ToList();

            Assert.Equal(Enum.GetNames(typeof(ServiceFunctions)).Length, all.Distinct().Count());
            Assert.Equal(new[] { ServiceFunctions.Logout }, all.Where(f => f.Get() == null));
        }
    }
}
