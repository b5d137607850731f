/*
 * Checks User equality: saved users compare by Id whatever their other fields, a new user without
 * an Id equals only the same instance, and nothing equals null.
 */
using Jalrerex.Commons.Services.Security.Domain;
using Xunit;

namespace Security.Tests
{
    public class UserEqualityTests
    {
        [Fact]
        public void UsersAreEqualBySavedIdAndNewOnesOnlyToThemselves()
        {
            Assert.True(new User { Id = 7, Account = "ana" } == new User { Id = 7, Account = "otra" });
            Assert.True(new User { Id = 7 } != new User { Id = 8 });
            var nuevo = new User();
            Assert.True(nuevo == nuevo);
            Assert.False(nuevo == new User());
            Assert.False(new User { Id = 7 }.Equals(null));
        }
    }
}
