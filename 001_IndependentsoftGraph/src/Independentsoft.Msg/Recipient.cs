namespace Independentsoft.Msg
{
    public class Recipient
    {
        private string addressType;
        private string displayName;
        private string displayName7Bit;
        private DisplayType displayType = DisplayType.None;
        private string emailAddress;
        private byte[] entryId;
        private byte[] instanceKey;
        private ObjectType objectType = ObjectType.None;
        private string originatingAddressType;
        private string originatingEmailAddress;
        private RecipientType recipientType = RecipientType.None;
        private bool responsibility;
        private byte[] searchKey;
        private int sendInternetEncoding;
        private bool sendRichInfo;
        private string smtpAddress;
        private string transmitableDisplayName;

        public Recipient()
        {
        }

        public string AddressType
        {
            get
            {
                return addressType;
            }
            set
            {
                addressType = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }

        public string DisplayName7Bit
        {
            get
            {
                return displayName7Bit;
            }
            set
            {
                displayName7Bit = value;
            }
        }

        public DisplayType DisplayType
        {
            get
            {
                return displayType;
            }
            set
            {
                displayType = value;
            }
        }

        public string EmailAddress
        {
            get
            {
                return emailAddress;
            }
            set
            {
                emailAddress = value;
            }
        }

        public byte[] EntryId
        {
            get
            {
                return entryId;
            }
            set
            {
                entryId = value;
            }
        }

        public byte[] InstanceKey
        {
            get
            {
                return instanceKey;
            }
            set
            {
                instanceKey = value;
            }
        }

        public ObjectType ObjectType
        {
            get
            {
                return objectType;
            }
            set
            {
                objectType = value;
            }
        }

        public string OriginatingAddressType
        {
            get
            {
                return originatingAddressType;
            }
            set
            {
                originatingAddressType = value;
            }
        }

        public string OriginatingEmailAddress
        {
            get
            {
                return originatingEmailAddress;
            }
            set
            {
                originatingEmailAddress = value;
            }
        }

        public RecipientType RecipientType
        {
            get
            {
                return recipientType;
            }
            set
            {
                recipientType = value;
            }
        }

        public bool Responsibility
        {
            get
            {
                return responsibility;
            }
            set
            {
                responsibility = value;
            }
        }

        public byte[] SearchKey
        {
            get
            {
                return searchKey;
            }
            set
            {
                searchKey = value;
            }
        }

        public int SendInternetEncoding
        {
            get
            {
                return sendInternetEncoding;
            }
            set
            {
                sendInternetEncoding = value;
            }
        }

        public bool SendRichInfo
        {
            get
            {
                return sendRichInfo;
            }
            set
            {
                sendRichInfo = value;
            }
        }

        public string SmtpAddress
        {
            get
            {
                return smtpAddress;
            }
            set
            {
                smtpAddress = value;
            }
        }

        public string TransmitableDisplayName
        {
            get
            {
                return transmitableDisplayName;
            }
            set
            {
                transmitableDisplayName = value;
            }
        }
    }
}
