using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class LoginTests
    {
        // Job 1
        [Fact]
        public void AdminLogsInOnlyWithTheRightPassword()
        {
            BLL.Login login = new BLL.Login();
            Assert.True(login.AdminLogin("admin", "admin"));
            Assert.False(login.AdminLogin("admin", "wrong"));
            Assert.False(login.AdminLogin("nobody", "admin"));
        }
    }
}
