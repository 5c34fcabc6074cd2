/*
 * Holds login form fields as name and value pairs in a dictionary that starts empty.
 */
using System.Collections.Generic;

namespace CbManager7.Models
{
    public class UserLoginForm
    {
        public Dictionary<string, string> form = new Dictionary<string, string>();
    }
}
