/*
 * Holds one parsed validation reply and derives validity from its status code.
 */
namespace BelvoVex.Model
{
    public struct ValidationData
    {
        private const string VALID_CODE = "1";
        
        public string Email
        {
            get;
            set;
        }
        public string ValidationCode
        {
            get;
            set;
        }
        public bool IsValid
        {
            // Only the exact string "1" counts as valid, so the null code of a default instance
            // gives false.
            get
            {
                return ValidationCode == VALID_CODE;
            }
        }

        public string License
        {
            get;
            set;
        }

        public bool Failed
        {
            get;
            set;
        }
    }
}
