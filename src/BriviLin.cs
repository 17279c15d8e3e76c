/*
 * Plain data holders with no logic of their own. Each public property reads and writes one private
 * backing field, so values pass through unchanged, and every field starts as null, or 0 for the
 * single int. Together they carry subscriber settings in, an error code and message out, and the
 * string fields of an authentication reply.
 */
namespace BriviLin
{
    /// <summary>
    /// Every value here, including depositAmount and operationDate, is held as text, and nothing in
    /// this class checks length or format. Limits such as INETID_DIGIT or DEPOSIT_MIN in Const
    /// apply only where other code enforces them.
    /// </summary>
    public class SubscriberInformation
    {
        public string inetId
        {
            get
            {
                return m_inetId;
            }
            set
            {
                m_inetId = value;
            }
        }

        public string subscriberNumber
        {
            get
            {
                return m_subscriberNumber;
            }
            set
            {
                m_subscriberNumber = value;
            }
        }

        public string password
        {
            get
            {
                return m_password;
            }
            set
            {
                m_password = value;
            }
        }

        public string pArsNumber
        {
            get
            {
                return m_pArsNumber;
            }
            set
            {
                m_pArsNumber = value;
            }
        }

        public string betDataFilePath
        {
            get
            {
                return m_betDataFilePath;
            }
            set
            {
                m_betDataFilePath = value;
            }
        }

        /// <summary>
        /// Kept as a string rather than a number, so any parsing into an amount, and any failure on
        /// non-numeric text, happens in the code that reads it.
        /// </summary>
        public string depositAmount
        {
            get
            {
                return m_depositAmount;
            }
            set
            {
                m_depositAmount = value;
            }
        }

        public string operationDate
        {
            get
            {
                return m_operationDate;
            }
            set
            {
                m_operationDate = value;
            }
        }

        public string userInformation
        {
            get
            {
                return m_userInformation;
            }
            set
            {
                m_userInformation = value;
            }
        }

        public string memberType
        {
            get
            {
                return m_memberType;
            }
            set
            {
                m_memberType = value;
            }
        }

        public string balanceInformation
        {
            get
            {
                return m_balanceInformation;
            }
            set
            {
                m_balanceInformation = value;
            }
        }

        /* private fields */
        private string m_inetId;
        private string m_subscriberNumber;
        private string m_password;
        private string m_pArsNumber;
        private string m_betDataFilePath;
        private string m_depositAmount;
        private string m_operationDate;
        private string m_userInformation;
        private string m_memberType;
        private string m_balanceInformation;
    }

    /// <summary>
    /// resultCode is an int, the same type as the numeric error codes in Const such as AUTH_ERROR.
    /// A fresh instance reports 0 with a null errorMessage until both are set.
    /// </summary>
    public class ErrorInformation
    {
        public int resultCode
        {
            get
            {
                return m_resultCode;
            }
            set
            {
                m_resultCode = value;
            }
        }

        public string errorMessage
        {
            get
            {
                return m_errorMessage;
            }
            set
            {
                m_errorMessage = value;
            }
        }

        /* private fields */
        private int m_resultCode;
        private string m_errorMessage;
    }

    /// <summary>
    /// All five fields are strings and are stored exactly as given. The names u, nm and mzj also
    /// appear as the values of PARAM_U, PARAM_NM and PARAM_MZJ in Const.
    /// </summary>
    public class AuthenticationResponse
    {
        /// <summary>
        /// Being a string, erc keeps leading zeros, as do the three-character response strings in
        /// Const such as IPAT_RESPONSE_OK.
        /// </summary>
        public string erc
        {
            get
            {
                return m_erc;
            }
            set
            {
                m_erc = value;
            }
        }

        public string u
        {
            get
            {
                return m_u;
            }
            set
            {
                m_u = value;
            }
        }

        public string nm
        {
            get
            {
                return m_nm;
            }
            set
            {
                m_nm = value;
            }
        }

        public string mzj
        {
            get
            {
                return m_mzj;
            }
            set
            {
                m_mzj = value;
            }
        }

        public string erm
        {
            get
            {
                return m_erm;
            }
            set
            {
                m_erm = value;
            }
        }

        /* private fields */
        private string m_erc;
        private string m_u;
        private string m_nm;
        private string m_mzj;
        private string m_erm;
    }
}
