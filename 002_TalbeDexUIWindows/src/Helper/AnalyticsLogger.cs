/*
 * Sends a page-view hit. It builds one query pair for the hit type and one naming the view, and
 * has HttpHelper build the analytics URI from them. It then sends a POST with an empty body and
 * does not wait for any response.
 */
using TalbeDex.UI.Windows.Helper.Classes;

namespace TalbeDex.UI.Windows.Helper
{
    public static class AnalyticsLogger
    {
        private const string eventTag = "t";
        private const string viewTag = "dp";

        private const string eventPageView = "pageview";

        public static void SendAnalyticsViewHitAsync(string view)
        {
            QueryObject evt = new QueryObject(eventTag, eventPageView);
            QueryObject viewPage = new QueryObject(viewTag, view);
            System.Net.WebRequest request = System.Net.WebRequest.Create(HttpHelper.BuildAnalyticsUri(evt, viewPage).Uri);
            request.Method = "POST";
            request.ContentLength = 0;

            HttpHelper.DoRequestAsyncWithoutResponse(request);
        }
    }
}
