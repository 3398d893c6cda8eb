/*
 * Lets a cancellation token be awaited: the returned task completes when the token is cancelled,
 * through a registered callback.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Briveren.Cab3.Pdi.Client
{
    public static partial class CommonHelper
    {
        public static Task AsTask(this CancellationToken @this)
        {
            var tcs = new TaskCompletionSource<Unit>();
            @this.Register(() => tcs.SetResult(default(Unit)));
            return tcs.Task;
        }
    }

}
