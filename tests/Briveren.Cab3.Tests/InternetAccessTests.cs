/*
 * Compares InternetAccess.DoIHaveInternetConnectionAsync with a direct DNS lookup made first. The
 * test passes with or without network access, as long as the two agree.
 */
using System.Diagnostics;
using System.Net;
using System.Threading.Tasks;
using Briveren.Cab3.Wifi;

namespace Briveren.Cab3.Tests
{
    public class InternetAccessTests
    {
        [Fact]
        public async Task Answers_what_a_dns_lookup_says_within_its_wait_time()
        {
            bool expected;
            try
            {
                Dns.GetHostEntry("www.google.com");
                expected = true;
            }
            catch
            {
                // Any exception, not only a failed lookup, counts as having no connection.
                expected = false;
            }

            var watch = Stopwatch.StartNew();
            var answer = await InternetAccess.DoIHaveInternetConnectionAsync();

            Assert.Equal(expected, answer);
            // 500 ms wait time, with room for a loaded test machine
            Assert.InRange(watch.ElapsedMilliseconds, 0, 2000);
        }
    }
}
