/*
 * Runs two stored procedures over the connection from Connection_Manager.cnnFacturacionBD. One
 * loads the detail rows for an invoice number into a DataTable; the other records a fiscal
 * sequence number for an invoice and reads back an integer status.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace ConsoleApp1.Utils
{
    class data
    {
        /// <summary>
        /// SqlDataAdapter.Fill opens the connection if it is closed. An invoice with no rows gives
        /// an empty table, and any exception is rethrown to the caller.
        /// </summary>
        public DataTable get_invoices_detail(string factura_id)
        {
            DataTable dt = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter();
            try
            {

                using (var cnnFac = Connection_Manager.cnnFacturacionBD())
                {
                    using (SqlCommand cmdLn = new SqlCommand())
                    {
                        cmdLn.Connection = cnnFac;
                        cmdLn.CommandText = "facturas_detalle";
                        cmdLn.CommandType = CommandType.StoredProcedure;
                        SqlParameter param = new SqlParameter("@n_factura", SqlDbType.VarChar, 30);
                        param.Direction = ParameterDirection.Input;
                        param.Value = factura_id;
                        cmdLn.Parameters.Add(param);
                        da.SelectCommand = cmdLn;
                        da.Fill(dt);
                    };
                    cnnFac.Close();
                };
            }
            catch (Exception ) { throw; }
            return dt;
        }

        /// <summary>
        /// The status is both written to respuesta and returned. A DBNull or non-numeric output
        /// leaves 0, and any exception also sets 0, so 0 stands for both a stored 0 and a failed
        /// call.
        /// </summary>
        public int set_secuencia_fiscal(string n_factura, int secuencia_fiscal, ref int respuesta)
        {
            try
            {

                using (var cnnFac = Connection_Manager.cnnFacturacionBD())
                {
                    string sql = "P_SET_SECUENCIA_FISCAL";
                    SqlCommand cmd = new SqlCommand(sql, cnnFac);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@n_factura", SqlDbType.VarChar, 30).Value = n_factura;
                    cmd.Parameters.Add("@secuencia_fiscal", SqlDbType.Int).Value = secuencia_fiscal;
                    SqlParameter returnParameter = new SqlParameter("@respuesta", SqlDbType.Int);
                    returnParameter.Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters.Add(returnParameter);
                    // ExecuteNonQuery needs an open connection, unlike Fill, so this call depends
                    // on cnnFacturacionBD returning one already open.
                    cmd.ExecuteNonQuery();
                    int.TryParse(returnParameter.Value.ToString(), out respuesta);
                };
            }
            catch (Exception ) { respuesta = 0; }
            return respuesta;
        }
    }
}
