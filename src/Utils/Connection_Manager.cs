/*
 * Opens a new connection from the configured FacturacionBD string; the caller owns and must
 * dispose it.
 */
using System.Configuration;
using System.Data.SqlClient;

namespace ConsoleApp1.Utils
{
    class Connection_Manager
    {
        public static SqlConnection cnnFacturacionBD()
        {
            SqlConnection cnn = new SqlConnection(ConfigurationManager.ConnectionStrings["FacturacionBD"].ConnectionString);
            cnn.Open();
            return cnn;
        }
    }
}
