/*
 * Holds the outcome of one validation check: a pass/fail flag, an error message and a validator
 * label, kept as freely settable properties with no checks of their own.
 */
namespace Zenrato.Utility
{
    public class ValidResult
    {
        private bool isValid;
        private string errorMessage;
        private string validator;

        /// <summary>
        /// A new result starts out invalid, so it counts as passing only after IsValid is set to
        /// true.
        /// </summary>
        public ValidResult()
        {
            isValid = false;
            errorMessage = "";
            validator = "";
        }

        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }
        public string Validator
        {
            get { return validator; }
            set { validator = value; }
        }

    }
}
