using System.Threading.Tasks;

namespace Briveren.Cab3.Shared
{
    /// <summary>
    /// Helper functions for tasks.
    /// </summary>
    public static class TaskUtils
    {
        /// <summary>
        /// Runs this <paramref name="predicate"/> until the underlying predicate returns <c>true</c>.
        /// </summary>
        /// <param name="predicate">A function that returns a bool, true to exit loop, false to continue calling.</param>
        /// <param name="sleep">The sleep.</param>
        public static async Task WaitUntil(System.Func<bool> predicate, int sleep = 50)
        {
            // The predicate runs before any delay. If it never turns true, this never completes.
            while (!predicate())
            {
                await Task.Delay(sleep);
            }
        }

        /// <summary>
        /// Runs this <paramref name="predicate"/> until the underlying predicate returns <c>true</c> or a timeout occurs.
        /// </summary>
        /// <param name="predicate">A function that returns a bool, true to exit loop, false to continue calling.</param>
        /// <param name="timeout">The timeout value.</param>
        /// <param name="sleep">The sleep.</param>
        public static async Task WaitUntilWithTimeout(System.Func<bool> predicate, int timeout = 1500, int sleep = 50)
        {
            // Integer division: 1500 / 50 gives 30 delays at most. A sleep of 0 throws, and a
            // sleep above the timeout gives 0, so there is one check and no wait.
            var maxLoop = timeout / sleep;
            // Ends quietly on timeout, so callers must check the predicate again themselves.
            for (var i = 0; !predicate() && i < maxLoop; i++)
            {
                await Task.Delay(sleep);
            }
        }
    }

}
