/*
 * Carries a read-only snapshot of an asynchronous job's progress: percentage, status, operation
 * and resource id. The internal constructor fills it from a parsed JSON object. The public
 * parameterless one leaves every field at its default (0, the default JobStatus value, null
 * strings). ToString reports only the status.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    /// <summary>
    /// Represents async job status.
    /// </summary>
    public class AsyncJobStatus
    {
        private readonly double percentageComplete;
        /// <summary>
        /// Percentage of operation completion
        /// </summary>
        public double PercentageComplete
        {
            get
            {
                return percentageComplete;
            }
        }

        private readonly JobStatus status;
        /// <summary>
        /// Current status of operation
        /// </summary>
        public JobStatus Status
        {
            get
            {
                return status;
            }
        }

        private readonly string operation;
        /// <summary>
        /// Status of copying resource
        /// </summary>
        public string Operation
        {
            get
            {
                return operation;
            }
        }

        private readonly string resourceId;
        /// <summary>
        /// Original file's resource id
        /// </summary>
        public string ResourceId
        {
            get
            {
                return resourceId;
            }
        }

        public AsyncJobStatus()
        {
        }

        internal AsyncJobStatus(JsonObject json)
        {
            percentageComplete = json.GetDoubleValue("percentageComplete");

            // The status text is mapped to a JobStatus only when present. An absent status leaves
            // the field at the enum's default value rather than passing null to the parser.
            string status = json.GetStringValue("status");

            if (status != null)
            {
                this.status = EnumStrings.ParseJobStatus(status);
            }
            operation = json.GetStringValue("operation");
            resourceId = json.GetStringValue("resourceId");
        }

        ///<exclude/>
        public override string ToString()
        {
            // Reads the property, so a default-constructed instance prints the name of the default
            // JobStatus value.
            return Status.ToString();
        }
    }
}
