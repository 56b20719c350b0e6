/*
 * Declares an internal class whose only member is an empty constructor.
 */
using System.Data.SqlClient;
using CYSAREX.GenCode.Model;

namespace DBControl
{
    class DB2005DAL
    {
        public DB2005DAL()
        {
        }
    }
}
