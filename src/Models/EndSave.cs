/*
 * Bundles column names and widths, a page size and remote IP credentials into one object.
 */
using System.Collections.Generic;

namespace CbManager7.Models
{
    public class EndSave
    {
        public List<columns> columnNameWidth { get; set; }
        public int pageSize { get; set; }
        public List<RemoteipUsernamePwd> ipNamePwdList { get; set; }
    }
}
