using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Workbooks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Force calculate all formulas in a workbook.
        /// </summary>
        /// <param name="fileId">Item identifier. Required.</param>
        /// <returns></returns>
        public async Task CalculateWorkbookApplication(String fileId)
        {
            // The cast selects the ResourceId overload, so this call uses the default Recalculate
            // type.
            await CalculateWorkbookApplication(fileId, (ResourceId)null).ConfigureAwait(false);
        }

        /// <summary>
        /// Force calculate all formulas in a workbook.
        /// </summary>
        /// <param name="fileId">Item identifier. Required.</param>
        /// <param name="calculationType">The type of calculation to use. Required.</param>
        /// <returns></returns>
        public async Task CalculateWorkbookApplication(String fileId, CalculationType calculationType)
        {
            await CalculateWorkbookApplication(fileId, calculationType, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Force calculate all formulas in a workbook.
        /// </summary>
        /// <param name="fileId">Item identifier. Required.</param>
        /// <param name="resourceId">An item within a resource instance. Optional.</param>
        /// <returns></returns>
        public async Task CalculateWorkbookApplication(String fileId, ResourceId resourceId)
        {
            // Recalculate is the calculation type used when the caller gives none.
            await CalculateWorkbookAsync(fileId, CalculationType.Recalculate, resourceId).ConfigureAwait(false);
        }

        /// <summary>
        /// Force calculate all formulas in a workbook.
        /// </summary>
        /// <param name="fileId">Item identifier. Required.</param>
        /// <param name="calculationType">The type of calculation to use. Required.</param>
        /// <param name="resourceId">An item within a resource instance. Optional.</param>
        /// <returns></returns>
        public async Task CalculateWorkbookApplication(String fileId, CalculationType calculationType, ResourceId resourceId)
        {
            await CalculateWorkbookAsync(fileId, calculationType, resourceId).ConfigureAwait(false);
        }

        /// <summary>
        /// Shared body of every public overload. Only fileId is checked; a null resourceId is
        /// passed on to GetFilePathStart.
        /// </summary>
        private async Task CalculateWorkbookAsync(String fileId, CalculationType calculationType, ResourceId resourceId)
        {
            if (fileId == null)
            {
                throw new ArgumentNullException(nameof(fileId));
            }

            String requestUri = GetFilePathStart(resourceId, fileId) + "/workbook/application/calculate";
            // The string from GetCalculationTypeString is inserted with no quoting, so it must
            // already be a valid JSON value.
            String payload = "{\"CalculationType\":" + Functions.GetCalculationTypeString(calculationType) + "}";

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, requestUri))
            {
                requestMessage.Content = new StringContent(payload, RequestEncoding, "application/json");
                using (HttpResponseMessage httpResponseMessage = await SendRequestAsync(requestMessage).ConfigureAwait(false))
                {
                    if (!httpResponseMessage.IsSuccessStatusCode)
                    {
                        // The URI and payload are passed so the error handler can report them. On
                        // success the response body is ignored.
                        await HandleErrorResponse(httpResponseMessage, requestUri, payload).ConfigureAwait(false);
                    }
                }
            }
        }
    }
}
