/*
 * Exposes an ASMX web service whose operations fall into three groups. The first is text and date
 * helpers that turn numbers, dates and times into Spanish words or reshape strings. The second is
 * database lookups that run stored procedures and copy rows into response objects. The third is
 * calls to an external API through ApiServices and to per-environment document proxies. Many data
 * and API operations first call apiServices.ValidaToken and continue only when it returns exactly
 * "True"; that failure, and caught exceptions, are reported in a returned code or message field
 * rather than as a SOAP fault. Some operations chain others: m_Calculo_NPS_automatico runs
 * m_Calculo_NPS_Proceso twice, m_Consulta feeds a stored document into m_IntegrarDocumentos, and
 * the personería methods fetch a PDF, resolve the process with m_Nombre_proceso and pass the bytes
 * to m_IntegrarDocumentos.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Services;
using VELMERA.VUI.Conexion;

using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Net;
using velmera = Micro.servicios.VELMERA;
using Newtonsoft.Json;



using Micro.servicios.Entidades;
using Micro.servicios.Properties;

using System.Net.Http;
using System.Text.RegularExpressions;
using System.Globalization;
using Micro.servicios.VELMERA.PagosSinpePruebas;

using TarifaService = Micro.servicios.VELMERA.TarifasPruebas;


namespace Micro.servicios
{
    /// <summary>
    /// Descripción breve de Micro_servicios
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class Micro_servicios : System.Web.Services.WebService
    {
        SqlCommand command = new SqlCommand();
        /// <summary>
        /// Connection helper shared with the command above. ExecuteReader is called right after
        /// assigning its result, with no Open call, so m_ObtenerConexionAmbiente must return a
        /// connection that is already open for the requested environment.
        /// </summary>
        cls_Conexion objConexion = new cls_Conexion();
        /// <summary>
        /// Helper used for the caller check (ValidaToken) and for every external API step further
        /// down: obtaining and validating the JWT, appointments, personería status and PDF,
        /// domiciliación, tariff lookup and identification formatting.
        /// </summary>
        ApiServices apiServices = new ApiServices();

        private const int BatchSize = 1000;
        /// <summary>
        /// Reads the server clock and returns the current week and month, each labelled with the
        /// year, as strings built with string.Format without zero padding.
        /// </summary>
        [WebMethod]
        public cls_NumeroSemana m_NumeroSemana()
        {
            cls_NumeroSemana dts_NumeroSemana = new cls_NumeroSemana();
            DateTime theDate = DateTime.Now;
            // Week numbering follows the current culture's calendar, with weeks starting on Sunday
            // and week 1 being the first week that has at least four days in the new year. For
            // Tuesday 5 March 2024 the week begins Sunday 3 March, nine full weeks after Sunday 31
            // December 2023 (the start of week 1), so the result is week 10 and NumeroSemana is
            // "10-2024". Mes is "3-2024".
            int n_NumeroSemana = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(theDate, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Sunday);
            int i_Annio = theDate.Year;
            int i_Mes = theDate.Month;
            // The year part is always the date's own calendar year, even for early-January days
            // that this rule numbers as week 52 or 53 of the previous year.
            dts_NumeroSemana.NumeroSemana = string.Format("{0}-{1}", n_NumeroSemana, i_Annio);
            dts_NumeroSemana.Mes = string.Format("{0}-{1}", i_Mes, i_Annio);

            return dts_NumeroSemana;

        }
        /// <summary>
        /// Same computation as m_NumeroSemana, but for a date supplied by the caller instead of the
        /// server clock. The time of day in fecha has no effect on either string.
        /// </summary>
        [WebMethod]
        public cls_NumeroSemana m_NumeroSemana_Fecha(DateTime fecha)
        {
            cls_NumeroSemana dts_NumeroSemana = new cls_NumeroSemana();
            int n_NumeroSemana = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(fecha, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Sunday);
            int i_Annio = fecha.Year;
            int i_Mes = fecha.Month;
            dts_NumeroSemana.NumeroSemana = string.Format("{0}-{1}", n_NumeroSemana, i_Annio);
            dts_NumeroSemana.Mes = string.Format("{0}-{1}", i_Mes, i_Annio);

            return dts_NumeroSemana;

        }


        /// <summary>
        /// Computes a Net Promoter Score between two dates from the rows returned by
        /// sp_Puntaje_NPS. It counts the scored rows into three groups, turns the counts into
        /// fractions of the total, and reports the promoter share minus the detractor share as a
        /// whole percentage.
        /// </summary>
        [WebMethod]
        public cls_Response_NPS m_Calculo_NPS(string pm_Ambiente, string pm_FechaInicial, string pm_FechaFinal, string pm_UsuarioToken, string pm_PassToken
            )
        {

            cls_Response_NPS RespNPS = new cls_Response_NPS();
            RespNPS.Total = 0;
            RespNPS.Total_Detractores = 0;
            RespNPS.Total_Passives = 0;
            RespNPS.Total_Promoteres = 0;

            try
            {
                string respValidaToken = apiServices.ValidaToken(pm_UsuarioToken, pm_PassToken, pm_Ambiente);
                if (respValidaToken == "True")
                {
                    SqlDataReader sqlDa = null;
                    command.Connection = objConexion.m_ObtenerConexionAmbiente(pm_Ambiente);
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.CommandText = "sp_Puntaje_NPS";
                    // The dates arrive as strings but are sent as SQL Date parameters, so the
                    // conversion happens when the command executes. A string that can't be
                    // converted makes ExecuteReader throw, and the catch below returns the
                    // exception text.
                    command.Parameters.Add("@FechaInicial", System.Data.SqlDbType.Date).Value = pm_FechaInicial;
                    command.Parameters.Add("@FechaFinal", System.Data.SqlDbType.Date).Value = pm_FechaFinal;

                    sqlDa = command.ExecuteReader();
                    // With no rows the method returns early with all counters at zero and "No hay
                    // registros". This also keeps the shares below from dividing by a zero Total.
                    if (sqlDa.HasRows)
                    {
                        while (sqlDa.Read())
                        {

                            // Rows whose first column is NULL are ignored completely and don't
                            // count toward Total.
                            if (sqlDa.IsDBNull(0) == false)
                            {
                                RespNPS.Total++;

                                int i_Puntaje = Convert.ToInt32(sqlDa["Puntaje"]);

                                // Scores 1–6 are detractors, 7–8 are passives and anything above 8
                                // is a promoter. A non-null score of 0 or less increases Total
                                // without joining any group, which lowers all three shares.
                                if (i_Puntaje >= 1 && i_Puntaje <= 6)
                                {
                                    RespNPS.Total_Detractores++;

                                }
                                else if (i_Puntaje >= 7 && i_Puntaje <= 8)
                                {
                                    RespNPS.Total_Passives++;

                                }
                                else if (i_Puntaje > 8)
                                {
                                    RespNPS.Total_Promoteres++;

                                }
                            }



                        }
                    }
                    else
                    {
                        RespNPS.CodigoDevolucion = "No hay registros";
                        command.Parameters.Clear();
                        objConexion.m_ObtenerConexionAmbiente(null).Close();
                        return RespNPS;

                    }


                    // Clears the shared command's parameters before returning, so the next call on
                    // this instance can add the same parameter names again.
                    command.Parameters.Clear();
                    objConexion.m_ObtenerConexionAmbiente(null).Close();

                    // Each share is a fraction between 0 and 1. The int cast truncates toward
                    // zero. For example, 7 rows with 4 promoters and 1 detractor give 0.5714 −
                    // 0.1429 = 0.4286, so Resultado_NPS is 42. Ten rows with 5 promoters, 3
                    // passives and 2 detractors give 30.
                    RespNPS.Promoteres = ((double)RespNPS.Total_Promoteres) / RespNPS.Total;
                    RespNPS.Detractores = ((double)RespNPS.Total_Detractores) / RespNPS.Total;
                    RespNPS.Passives = ((double)RespNPS.Total_Passives) / RespNPS.Total;
                    RespNPS.Resultado_NPS = (int)((RespNPS.Promoteres - RespNPS.Detractores) * 100);

                    RespNPS.CodigoDevolucion = "Realizado";
                }
                else
                {
                    RespNPS.CodigoDevolucion = "Error al validar Token:" + respValidaToken;
                }
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, is returned in
                // CodigoDevolucion. The counters keep whatever values they reached before the
                // failure.
                RespNPS.CodigoDevolucion = ex.ToString();
            }

            return RespNPS;



        }

        /// <summary>
        /// Same scoring and formula as m_Calculo_NPS, but it runs sp_NPS_Proceso with typed
        /// DateTime bounds and a process name filter. It is also the building block that
        /// m_Calculo_NPS_automatico calls for its two periods.
        /// </summary>
        [WebMethod]
        public cls_Response_NPS m_Calculo_NPS_Proceso(string pm_proceso, string pm_Ambiente, DateTime pm_FechaInicial, DateTime pm_FechaFinal, string pm_UsuarioToken, string pm_PassToken
            )
        {

            cls_Response_NPS RespNPS = new cls_Response_NPS();
            RespNPS.Total = 0;
            RespNPS.Total_Detractores = 0;
            RespNPS.Total_Passives = 0;
            RespNPS.Total_Promoteres = 0;

            try
            {
                string respValidaToken = apiServices.ValidaToken(pm_UsuarioToken, pm_PassToken, pm_Ambiente);
                if (respValidaToken == "True")
                {
                    SqlDataReader sqlDa = null;
                    command.Connection = objConexion.m_ObtenerConexionAmbiente(pm_Ambiente);
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.CommandText = "sp_NPS_Proceso";
                    command.Parameters.Add("@FechaInicial", System.Data.SqlDbType.Date).Value = pm_FechaInicial;
                    command.Parameters.Add("@FechaFinal", System.Data.SqlDbType.Date).Value = pm_FechaFinal;
                    // The process name is sent as @Nombre. The parameters are cleared after
                    // reading, just as in m_Calculo_NPS, which is what makes the back-to-back
                    // calls from m_Calculo_NPS_automatico work.
                    command.Parameters.Add("@Nombre", System.Data.SqlDbType.NVarChar).Value =  pm_proceso;
                    

                    sqlDa = command.ExecuteReader();
                    if (sqlDa.HasRows)
                    {
                        while (sqlDa.Read())
                        {

                            if (sqlDa.IsDBNull(0) == false)
                            {
                                RespNPS.Total++;

                                int i_Puntaje = Convert.ToInt32(sqlDa["Puntaje"]);

                                if (i_Puntaje >= 1 && i_Puntaje <= 6)
                                {
                                    RespNPS.Total_Detractores++;

                                }
                                else if (i_Puntaje >= 7 && i_Puntaje <= 8)
                                {
                                    RespNPS.Total_Passives++;

                                }
                                else if (i_Puntaje > 8)
                                {
                                    RespNPS.Total_Promoteres++;

                                }
                            }



                        }
                    }
                    else
                    {
                        RespNPS.CodigoDevolucion = "No hay registros";
                        command.Parameters.Clear();
                        objConexion.m_ObtenerConexionAmbiente(null).Close();
                        return RespNPS;

                    }


                    command.Parameters.Clear();
                    objConexion.m_ObtenerConexionAmbiente(null).Close();

                    RespNPS.Promoteres = ((double)RespNPS.Total_Promoteres) / RespNPS.Total;
                    RespNPS.Detractores = ((double)RespNPS.Total_Detractores) / RespNPS.Total;
                    RespNPS.Passives = ((double)RespNPS.Total_Passives) / RespNPS.Total;
                    RespNPS.Resultado_NPS = (int)((RespNPS.Promoteres - RespNPS.Detractores) * 100);

                    RespNPS.CodigoDevolucion = "Realizado";
                }
                else
                {
                    RespNPS.CodigoDevolucion = "Error al validar Token:" + respValidaToken;
                }
            }
            catch (Exception ex)
            {
                RespNPS.CodigoDevolucion = ex.ToString();
            }

            return RespNPS;



        }

        /// <summary>
        /// Reports two NPS values for one process without dates from the caller. One covers the
        /// current year to date and the other starts at the first day of the previous month.
        /// Credentials are checked here and again inside each m_Calculo_NPS_Proceso call.
        /// </summary>
        [WebMethod]
        public cls_Response_NPS_automatico m_Calculo_NPS_automatico(string pm_proceso, string pm_Ambiente, string pm_UsuarioToken, string pm_PassToken
            )
        {

            cls_Response_NPS_automatico RespNPS = new cls_Response_NPS_automatico();
            

            try
            {
                string respValidaToken = apiServices.ValidaToken(pm_UsuarioToken, pm_PassToken, pm_Ambiente);
                // The two windows are derived from today. If today is 15 March 2024, the year
                // window is 1 Jan–15 Mar 2024 and the month window is 1 Feb–15 Mar 2024, so it
                // also includes the current month to date. If today is 10 January 2024, the month
                // window starts 1 December 2023 and is wider than the year window.
                if (respValidaToken == "True")
                {
                    // Obtener la fecha actual
                    DateTime fechaActual = DateTime.Today;

                    // Fecha del primero de enero del año actual
                    DateTime fechaInicioAnio = new DateTime(fechaActual.Year, 1, 1, 0, 0, 0);

                    // Fecha del primer día del mes anterior
                    DateTime fechaInicioMes = new DateTime(fechaActual.Year, fechaActual.Month, 1).AddMonths(-1);


                    //-----NPS annio
                    cls_Response_NPS NPSannio = m_Calculo_NPS_Proceso(pm_proceso, pm_Ambiente, fechaInicioAnio, fechaActual, pm_UsuarioToken, pm_PassToken);
                                       //-----NPS mes
                    cls_Response_NPS NPSmes = m_Calculo_NPS_Proceso(pm_proceso, pm_Ambiente, fechaInicioMes, fechaActual, pm_UsuarioToken, pm_PassToken);

                    RespNPS.NPS_annio = NPSannio.Resultado_NPS;
                    RespNPS.NPS_mes = NPSmes.Resultado_NPS;
                    // Only the month call's return code is copied. A failure of the year call
                    // shows up only in the NPS_annio value, not in CodigoDevolucion.
                    RespNPS.CodigoDevolucion = NPSmes.CodigoDevolucion;
                    RespNPS.annio = fechaActual.Year.ToString();
                    // The labels describe the previous month, not the current one. mesNumero is
                    // zero-padded ("02"), and the es-ES culture yields the lowercase name
                    // ("febrero"). annio stays the current year even when that previous month is
                    // December of last year.
                    RespNPS.mesNumero = fechaInicioMes.Month.ToString("D2");
                    RespNPS.mesLetra = fechaInicioMes.ToString("MMMM", new CultureInfo("es-ES"));

                }
                else
                {
                    RespNPS.CodigoDevolucion = "Error al validar Token:"+ respValidaToken;
                }
            }
            catch (Exception ex)
            {
                RespNPS.CodigoDevolucion = ex.ToString();
            }

            return RespNPS;



        }



        /// <summary>
        /// Lists surveys from sp_EncuestaSinContestar for a date range and process class. It
        /// doesn't call ValidaToken, and it uses its own command and connection objects opened with
        /// a null environment, separate from the shared fields.
        /// </summary>
        [WebMethod]
        public cls_EncuestaSinContestar m_EncuestaSinConstestar(DateTime pm_FechaInicial, DateTime pm_FechaFinal, string pm_IdClaseProceso)
        {

            cls_EncuestaSinContestar respuesta = new cls_EncuestaSinContestar();
            List<cls_listaSincontestar> listSincontestar = new List<cls_listaSincontestar>();
           
            try
            {
                SqlCommand command = new SqlCommand();
                
                cls_Conexion objConexion = new cls_Conexion();
                SqlDataReader sqlDa = null;
                command.Connection = objConexion.m_ObtenerConexionAmbiente(null);
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "sp_EncuestaSinContestar";
                command.Parameters.Add("@FechaInicial", System.Data.SqlDbType.Date).Value = pm_FechaInicial;
                command.Parameters.Add("@FechaFinal", System.Data.SqlDbType.Date).Value = pm_FechaFinal;
                command.Parameters.Add("@IdClase", System.Data.SqlDbType.VarChar).Value = pm_IdClaseProceso;
                sqlDa = command.ExecuteReader();
                if (sqlDa.HasRows)
                {
                    while (sqlDa.Read())
                    {
                        // Creado and Modificado are converted with Convert.ToDateTime. A NULL in
                        // either column throws InvalidCastException, the catch returns the
                        // exception text, and Listado is left unassigned.
                        cls_listaSincontestar contestar = new cls_listaSincontestar()
                        {
                            FechaInicio = Convert.ToDateTime(sqlDa["Creado"]),
                            FechaFin =  Convert.ToDateTime(sqlDa["Modificado"]),
                            Identificacion = sqlDa["Identificacion"].ToString(),
                            Referencia = sqlDa["Referencia"].ToString(),
                            Usuario = sqlDa["usuario"].ToString()

                        };
                        listSincontestar.Add(contestar);

                    }

                    objConexion.m_ObtenerConexionAmbiente(null).Close();
                    respuesta.CodigoDevolucion = "Consulta Realizada";
                }
                else
                {
                    respuesta.CodigoDevolucion = "No hay registros";
                    objConexion.m_ObtenerConexionAmbiente(null).Close();

                }


                
                // Listado is assigned on both branches, so "No hay registros" comes back with an
                // empty list rather than a missing one.
                respuesta.Listado = listSincontestar;
               
            }
            catch (Exception ex)
            {
                respuesta.CodigoDevolucion = ex.ToString();
            }

            return respuesta;



        }

        /// <summary>
        /// Lists repeated surveys from sp_EncuestaRepetida for a date range, with no caller
        /// validation. Repeticiones is copied as text, not as a number. Like the previous method,
        /// it returns an empty Listado when there are no rows.
        /// </summary>
        [WebMethod]
        public cls_EncuestaRepetida m_EncuestaRepetida(DateTime pm_FechaInicial, DateTime pm_FechaFinal)
        {

            cls_EncuestaRepetida respuesta = new cls_EncuestaRepetida();
            List<cls_listaRepetida> listRepetida = new List<cls_listaRepetida>();

            try
            {
                SqlCommand command = new SqlCommand();

                cls_Conexion objConexion = new cls_Conexion();
                SqlDataReader sqlDa = null;
                command.Connection = objConexion.m_ObtenerConexionAmbiente(null);
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "sp_EncuestaRepetida";
                command.Parameters.Add("@FechaInicial", System.Data.SqlDbType.Date).Value = pm_FechaInicial;
                command.Parameters.Add("@FechaFinal", System.Data.SqlDbType.Date).Value = pm_FechaFinal;
                sqlDa = command.ExecuteReader();
                if (sqlDa.HasRows)
                {
                    while (sqlDa.Read())
                    {
                        cls_listaRepetida repetida = new cls_listaRepetida()
                        {
                            Referencia = sqlDa["Referencia"].ToString(),
                            Repeticiones = sqlDa["Repeticiones"].ToString(),
                            Opcion = sqlDa["Opcion"].ToString()


                        };
                        listRepetida.Add(repetida);

                    }

                    objConexion.m_ObtenerConexionAmbiente(null).Close();
                    respuesta.CodigoDevolucion = "Consulta Realizada";
                }
                else
                {
                    respuesta.CodigoDevolucion = "No hay registros";
                    objConexion.m_ObtenerConexionAmbiente(null).Close();

                }



                respuesta.Listado = listRepetida;

            }
            catch (Exception ex)
            {
                respuesta.CodigoDevolucion = ex.ToString();
            }

            return respuesta;



        }

        /// <summary>
        /// Removes every occurrence of one character. Only the first character of pm_caracter is
        /// used, so ("12-34-5", "-") returns "12345", and "-x" behaves like "-". An empty
        /// pm_caracter or a null pm_cadena throws before the loop, and because there is no try
        /// block the caller receives a SOAP fault.
        /// </summary>
        [WebMethod]
        public string m_EliminarCaracter(string pm_cadena, string pm_caracter)
        {

            char caracter = pm_caracter[0];
            string resultado = "";

            foreach (char c in pm_cadena.ToCharArray())
            {
                // Si el carácter no es el que queremos eliminar, agregarlo al resultado
                if (c != caracter)
                {
                    resultado += c;
                }
            }

            // Devolver la cadena sin los caracteres
            return resultado;



        }

        /// <summary>
        /// Replaces every occurrence of one character with another in a copied char array. For
        /// example, ("a.b.c", ".", "/") returns "a/b/c".
        /// </summary>
        [WebMethod]
        public string m_Reemplazar_Caracter(string pm_cadena, string pm_caracter, string pm_reemplaza)
        {

            // Obtener el carácter buscado y el de reemplazo
            char caracterDeseado = pm_caracter[0];
            // Only the first character of the replacement is used. An empty pm_caracter or
            // pm_reemplaza throws IndexOutOfRangeException, because nothing here catches it.
            char caracterReemplazo = pm_reemplaza[0];

            // Convertir la cadena a un array de caracteres
            char[] chars = pm_cadena.ToCharArray();

            // Recorrer y reemplazar los caracteres
            for (int caracteres = 0; caracteres < chars.Length; caracteres++)
            {
                if (chars[caracteres] == caracterDeseado)
                {
                    chars[caracteres] = caracterReemplazo;
                }
            }

            // Retornar la cadena resultante
            return new string(chars);
        }



        /// <summary>
        /// Web-facing wrapper for ObtenerFechaEnLetras. For example, 1 March 2024 becomes "primero
        /// de marzo del dos mil veinticuatro".
        /// </summary>
        [WebMethod]
        public string m_ObtenerFechaEnLetras(DateTime pm_fecha)
        {

            return ObtenerFechaEnLetras(pm_fecha);
        }


        /// <summary>
        /// Writes the day and year as digits and only the month as a word, using es-ES names. For
        /// example, 5 March 2024 gives "a los 5 días de marzo del 2024". Day 1 still reads "1
        /// días".
        /// </summary>
        [WebMethod]
        public string m_FechaCortaEnLetras(DateTime pm_fecha)
        {

            string mes = pm_fecha.ToString("MMMM", new CultureInfo("es-ES")).ToLower();
            return $"a los {pm_fecha.Day} días de {mes} del {pm_fecha.Year}";
        }

        /// <summary>
        /// Joins the spoken time and date. With "14:30" and 1 March 2024 the result is "a las
        /// catorce horas y treinta minutos del día primero de marzo del dos mil veinticuatro  ",
        /// with two trailing spaces. An invalid time puts the text "Formato de hora inválido" in
        /// place of the hour words.
        /// </summary>
        [WebMethod]
        public string m_ObtenerFechaHoraEnLetras(DateTime pm_fecha, string horaMinuto)
        {
            string conFecha = ObtenerFechaEnLetras(pm_fecha);
            string conHora = ObtenerHoraEnLetras(horaMinuto);

           
            return  "a las " + conHora + " del día " + conFecha + "  ";
        }

        /// <summary>
        /// Web-facing wrapper for ObtenerCantidadEnLetras. For example, 1234.56 gives "mil
        /// doscientos treinta y cuatro con cincuenta y seis".
        /// </summary>
        [WebMethod]
        public string m_ObtenerCantidadEnLetras(decimal pm_numero)
        {

            return ObtenerCantidadEnLetras(pm_numero) ;
        }


        /// <summary>
        /// Keeps only the digits by concatenating every run that matches \d+. For example, "CR-12
        /// 34a5" gives "12345", and a string without digits gives "". A null string makes
        /// Regex.Matches throw.
        /// </summary>
        [WebMethod]
        public string m_ObtenerNumerosDeCadena(string cadena)
        {
            // Utilizar expresión regular para encontrar números en la cadena
            string numeros = "";
            Regex regex = new Regex("\\d+");
            foreach (Match match in regex.Matches(cadena))
            {
                numeros = numeros + match.Value;
            }

            return numeros;
        }

        /// <summary>
        /// Returns the position and organisational data for one employee from
        /// sp_ConsultaCargoEmpleado, using the shared command and the caller's environment.
        /// </summary>
        [WebMethod]
        public cls_RespuestaCargoEmpleado m_CargoEmpleado(int pm_IdEmpleado, 
             
             string pm_Ambiente, 
            
             string pm_UsuarioToken, 
             
             string pm_PassToken
            
            )
        {


            cls_RespuestaCargoEmpleado respuesta = new cls_RespuestaCargoEmpleado();
            List<cls_CargoEmpleado> listresponse = new List<cls_CargoEmpleado> ();
            try
            {

                string respValidaToken = apiServices.ValidaToken(pm_UsuarioToken, pm_PassToken, pm_Ambiente);
                if (respValidaToken == "True")
                {
                    SqlDataReader sqlDa = null;
                    command.Connection = objConexion.m_ObtenerConexionAmbiente(pm_Ambiente);
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.CommandText = "sp_ConsultaCargoEmpleado";
                    command.Parameters.Add("@IdEmpleado", System.Data.SqlDbType.Int).Value = pm_IdEmpleado;
                    sqlDa = command.ExecuteReader();
                    if (sqlDa.HasRows)
                    {
                        while (sqlDa.Read())
                        {
                            // The column names, including their spaces and accents, must match the
                            // procedure's result set exactly, or the indexer throws. Inactivo and
                            // No Ausente go through Convert.ToBoolean, which throws on NULL.
                            // Either failure ends in the catch with the exception text and no
                            // Listado.
                            cls_CargoEmpleado obj = new cls_CargoEmpleado()
                            {
                                Nombre = sqlDa["Nombre"].ToString(),
                                Correo = sqlDa["Correo"].ToString(),
                                UsuarioAura = sqlDa["Usuario Aura"].ToString(),
                                Inactivo = Convert.ToBoolean(sqlDa["Inactivo"]),
                                NoAusente = Convert.ToBoolean(sqlDa["No Ausente"]),
                                Institucion = sqlDa["Institución"].ToString(),
                                RamaSuperior = sqlDa["Rama Superior"].ToString(),
                                RamaSuperior2 = sqlDa["Rama Superior 2"].ToString(),
                                Cargo = sqlDa["Cargo"].ToString(),
                                Location = sqlDa["Location"].ToString()
                            };




                            listresponse.Add(obj);
                                                }
                    }
                    else
                    {
                        // With no rows the method returns early with CodigoDevolucion set and
                        // Listado unassigned.
                        respuesta.CodigoDevolucion = "No hay registros";
                        objConexion.m_ObtenerConexionAmbiente(null).Close();
                        return respuesta;

                    }

                    

                    objConexion.m_ObtenerConexionAmbiente(null).Close();
                    respuesta.CodigoDevolucion = "Realizado";
                    respuesta.Listado = listresponse;
                }
                else
                {
                    respuesta.CodigoDevolucion = "Error al validar Token:" + respValidaToken;
                }

               
         }
            catch (Exception ex)
            {
                respuesta.CodigoDevolucion = ex.ToString();
            }

            return respuesta;



        }


        /// <summary>
        /// Capitalises each word and lowercases the rest using the current culture. A word starts
        /// after any whitespace or punctuation character. For example, "JUAN pérez-soto o'neil"
        /// becomes "Juan Pérez-Soto O'Neil". A digit at a word start takes up the capital slot, so
        /// "3ER" becomes "3er". Null or empty input is returned unchanged.
        /// </summary>
        [WebMethod]
        public string m_LetraCapital(string input)
        {
           
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            StringBuilder result = new StringBuilder(input.Length);
            bool shouldCapitalizeNext = true;

            TextInfo textInfo = CultureInfo.CurrentCulture.TextInfo;

            foreach (char c in input)
            {
                if (char.IsWhiteSpace(c) || char.IsPunctuation(c))
                {
                    result.Append(c);
                    shouldCapitalizeNext = true;
                }
                else if (shouldCapitalizeNext)
                {
                    result.Append(textInfo.ToUpper(c));
                    shouldCapitalizeNext = false;
                }
                else
                {
                    result.Append(textInfo.ToLower(c));
                }
            }

            return result.ToString();

        }

        
        /// <summary>
        /// Words that ConstruirElemento may attach in front of a surname, such as "del" in "del
        /// Río". The set compares case-insensitively.
        /// </summary>
        private static readonly HashSet<string> Particulas = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "de", "del", "la", "los", "las", "san", "santa", "da", "do", "das", "dos", "van", "der", "von"
        };

        /// <summary>
        /// Words for 0–19, indexed by value. ObtenerParteEnteraEnLetras reaches 10–19 as
        /// Unidades[10 + unidad].
        /// </summary>
        private static readonly string[] Unidades =
        {
            "cero", "uno", "dos", "tres", "cuatro", "cinco", "seis", "siete", "ocho", "nueve",
            "diez", "once", "doce", "trece", "catorce", "quince", "dieciséis", "diecisiete", "dieciocho", "diecinueve"
        };

        /// <summary>
        /// Words for 20–29, indexed by the units digit, so index 0 is "veinte" and index 1 is
        /// "veintiuno".
        /// </summary>
        private static readonly string[] Veintenas =
        {
            "veinte", "veintiuno", "veintidós", "veintitrés", "veinticuatro", "veinticinco", "veintiséis", "veintisiete", "veintiocho", "veintinueve"
        };

        /// <summary>
        /// Tens words indexed by the tens digit. The callers shown reach only indexes 3–9, because
        /// teens and twenties come from the two tables above.
        /// </summary>
        private static readonly string[] Decenas =
        {
            "cero", "diez", "veinte", "treinta", "cuarenta", "cincuenta", "sesenta", "setenta", "ochenta", "noventa"
        };

        /// <summary>
        /// Hundreds words indexed by the hundreds digit. Index 1 is "ciento", and
        /// ObtenerParteEnteraEnLetras swaps it for "cien" when a group is exactly 100.
        /// </summary>
        private static readonly string[] Centenas =
        {
            "cero", "ciento", "doscientos", "trescientos", "cuatrocientos", "quinientos", "seiscientos", "setecientos", "ochocientos", "novecientos"
        };

        /// <summary>
        /// Scale words indexed by the group position minus one: thousands, millions, thousands of
        /// millions and 10^12. A value with a fifth non-zero group (10^15 or more) would index past
        /// this array and throw.
        /// </summary>
        private static readonly string[] Escalas =
        {
            "mil", "millones", "mil millones", "billón"
        };

        /// <summary>
        /// Lowercase month names, where month n is at index n − 1.
        /// </summary>
        private static readonly string[] Meses =
        {
            "enero", "febrero", "marzo", "abril", "mayo", "junio", "julio", "agosto", "septiembre", "octubre", "noviembre", "diciembre"
        };

        /// <summary>
        /// Splits a full name into given name, first surname and second surname, working from the
        /// end of the words. The input must have at least three space-separated words. Both error
        /// paths return single spaces in all three fields, together with a message.
        /// </summary>
        [WebMethod]
        public cls_NombreCompleto m_SepararNombre(string nombreCompleto)
        {

            cls_NombreCompleto objResponse = new cls_NombreCompleto();
            if (string.IsNullOrWhiteSpace(nombreCompleto))
            {
                objResponse.CodigoDevolución = "El nombre completo no puede estar vacío.";
                objResponse.Nombre = " ";
                objResponse.Apellido1 = " ";
                objResponse.Apellido2 = " ";
                return objResponse;
            }

            // Splitting on single spaces means double spaces produce empty words. These count
            // toward the three-word minimum and can end up as an empty surname; for example, "Ana
            // Soto" gives Apellido2 "Soto", Apellido1 "" and Nombre "Ana".
            var partes = nombreCompleto.Split(' ').ToList();

            if (partes.Count < 3)
            {
                objResponse.CodigoDevolución = "El nombre completo debe tener al menos tres partes (nombre, primer apellido y segundo apellido).";
                objResponse.Nombre = " ";
                objResponse.Apellido1 = " ";
                objResponse.Apellido2 = " ";
                return objResponse;
            }



            // The order matters, because ConstruirElemento removes words from the end of the
            // shared list. For "María de los Ángeles Pérez del Río", the second surname takes
            // "Río" plus the particle "del". The first surname takes "Pérez", which isn't preceded
            // by a particle. The four words left become the given name "María de los Ángeles".
            objResponse.Apellido2 = ConstruirElemento(partes, 2); // Máximo 2 partículas para el segundo apellido.
            objResponse.Apellido1 = ConstruirElemento(partes, 2); // Máximo 2 partículas para el primer apellido.
            objResponse.Nombre = string.Join(" ", partes); //Pero el resto de las partes al nombre

            objResponse.CodigoDevolución = "Exitoso";


            return objResponse;
        }


        /// <summary>
        /// Builds a spoken date: day 1 is "primero" and every other day and year is read as a
        /// cardinal. For example, 21 June 2025 gives "veintiuno de junio del dos mil veinticinco".
        /// </summary>
        public static string ObtenerFechaEnLetras(DateTime fecha)
        {
            string dia = fecha.Day == 1 ? "primero" : ObtenerParteEnteraEnLetras(fecha.Day);
            string mes = ObtenerNombreMes(fecha.Month);
            string annio = ObtenerParteEnteraEnLetras(fecha.Year);

            return dia + " de " + mes + " del " + annio;
        }

        /// <summary>
        /// Converts an "H:M" string to words. Exactly two colon-separated parts are required, so
        /// "14:30:00" or "1430" returns the invalid-format text.
        /// </summary>
        public static string ObtenerHoraEnLetras(string horaMinuto)
        {
            string[] partes = horaMinuto.Split(':');
            long horas;
            long minutos;

            // Each part only has to parse as a long; there is no range check. "25:75" is read as
            // "veinticinco horas y setenta y cinco minutos", and "1:01" as "uno horas y uno
            // minutos".
            if (partes.Length != 2 || !long.TryParse(partes[0], out horas) || !long.TryParse(partes[1], out minutos))
            {
                return "Formato de hora inválido";
            }

            return ObtenerParteEnteraEnLetras(horas) + " horas y " + ObtenerParteEnteraEnLetras(minutos) + " minutos";
        }

        /// <summary>
        /// Returns the month name for 1–12 and an empty string for any other number.
        /// </summary>
        public static string ObtenerNombreMes(int numeroMes)
        {
            if (numeroMes >= 1 && numeroMes <= 12)
            {
                return Meses[numeroMes - 1];
            }

            return string.Empty;
        }

        /// <summary>
        /// Handles the sign here and then spells the integer and the cents separately, joining them
        /// with "con". For example, −0.5 gives "menos cero con cincuenta", and 7 gives "siete" with
        /// no "con" part.
        /// </summary>
        public static string ObtenerCantidadEnLetras(decimal numero)
        {
            bool esNegativo = false;
            if (numero < 0)
            {
                esNegativo = true;
                numero = Math.Abs(numero);
            }

            // Truncation discards the fraction before spelling. The cast to long throws
            // OverflowException for amounts beyond the long range.
            string parteEntera = ObtenerParteEnteraEnLetras((long)Math.Truncate(numero));
            string parteDecimal = ObtenerParteDecimalEnLetras(numero);

            string resultado = string.IsNullOrEmpty(parteEntera) ? "cero" : parteEntera;

            if (!string.IsNullOrEmpty(parteDecimal))
            {
                resultado = resultado + " con " + parteDecimal;
            }

            if (esNegativo)
            {
                resultado = "menos " + resultado;
            }

            return resultado;
        }

        /// <summary>
        /// Reads the number in three-digit groups from right to left. Each non-empty group is
        /// spelled, given its scale word, and prepended to the text built so far. Zero is handled
        /// first, because the loop would produce nothing for it.
        /// </summary>
        public static string ObtenerParteEnteraEnLetras(long numero)
        {
            if (numero == 0)
            {
                return "cero";
            }

            bool esNegativo = numero < 0;
            if (esNegativo)
            {
                numero = -numero;
            }

            string resultado = "";
            int indiceEscala = 0;

            // Procesar el número en grupos de tres cifras, de derecha a izquierda
            while (numero > 0)
            {
                // Splits the current group into digits. For example, a group of 345 gives centena
                // 3, decena 4 and unidad 5.
                long grupo = numero % 1000;
                int centena = (int)(grupo / 100);
                int decena = (int)(grupo % 100 / 10);
                int unidad = (int)(grupo % 10);

                if (grupo > 0)
                {
                    string textoGrupo = "";

                    if (centena > 0)
                    {
                        // Only an exact 100 uses "cien". 101 reads "ciento uno" and 200 reads
                        // "doscientos".
                        textoGrupo += (grupo == 100 ? "cien" : Centenas[centena]) + " ";
                    }

                    // Teens come from the Unidades table as 10 + units, so 14 gives Unidades[14],
                    // "catorce".
                    if (decena == 1)
                    {
                        textoGrupo += Unidades[10 + unidad];
                    }
                    else if (decena == 2)
                    {
                        // All of 20–29, including 20 itself, come from Veintenas, so 24 gives
                        // "veinticuatro".
                        textoGrupo += Veintenas[unidad];
                    }
                    else if (decena > 2)
                    {
                        // From 30 upward the tens word and the units are joined with "y", as in
                        // "treinta y uno". A zero units digit leaves just "treinta".
                        textoGrupo += Decenas[decena];
                        if (unidad > 0)
                        {
                            textoGrupo += " y " + Unidades[unidad];
                        }
                    }
                    else if (unidad > 0)
                    {
                        textoGrupo += Unidades[unidad];
                    }

                    textoGrupo = textoGrupo.Trim();

                    // Groups in the thousands position and above get a scale word, and "uno" is
                    // shortened in front of it. For example, 21000 becomes "veintiún mil", 31000
                    // becomes "treinta y un mil", and 101000 becomes "ciento un mil".
                    if (indiceEscala > 0)
                    {
                        // Ante la escala el uno se apocopa (un millón, veintiún mil) y "uno mil" es solo "mil"
                        if (grupo == 1)
                        {
                            // A bare 1 is dropped before "mil" and "mil millones", giving "mil"
                            // and "mil millones" rather than "uno mil". At the million and 10^12
                            // positions it becomes "un".
                            textoGrupo = indiceEscala % 2 == 1 ? "" : "un";
                        }
                        else if (textoGrupo.EndsWith("uno"))
                        {
                            textoGrupo = textoGrupo.Substring(0, textoGrupo.Length - 3) + (decena == 2 ? "ún" : "un");
                        }
                        // The million position uses the singular "millón" only when its group is
                        // exactly 1. So 1,000,000 is "un millón" and 2,000,000 is "dos millones".
                        textoGrupo = (textoGrupo + " " + (grupo == 1 && indiceEscala == 2 ? "millón" : Escalas[indiceEscala - 1])).Trim();
                    }

                    // Groups are prepended, so text is built from the lowest group upward. The
                    // extra spaces this leaves are removed by the final Trim.
                    resultado = textoGrupo + " " + resultado;
                }

                // The scale index advances even for zero groups, so the zeros in 1,000,021 still
                // put the 1 at the million position.
                numero /= 1000;
                indiceEscala++;
            }

            if (esNegativo)
            {
                resultado = "menos " + resultado;
            }

            return resultado.Trim();
        }

        /// <summary>
        /// Spells the first two decimal digits as a number from 1 to 99 and returns "" when they
        /// are 00, which makes ObtenerCantidadEnLetras leave out the "con" part. Further digits are
        /// truncated, so 1.999 gives 99, "noventa y nueve".
        /// </summary>
        public static string ObtenerParteDecimalEnLetras(decimal numero)
        {
            int centimos = (int)((numero - Math.Truncate(numero)) * 100);
            string resultado = "";

            // 20–29 come from Veintenas and 1–19 straight from Unidades. From 30 upward the tens
            // word and the units are joined with "y", so 0.56 gives "cincuenta y seis" and 0.07
            // gives "siete".
            if (centimos >= 20 && centimos <= 29)
            {
                resultado = Veintenas[centimos - 20];
            }
            else if (centimos >= 15 && centimos < 20)
            {
                resultado = Unidades[centimos];
            }
            else if (centimos > 0 && centimos < 15)
            {
                resultado = Unidades[centimos];
            }
            else if (centimos >= 30)
            {
                resultado = Decenas[centimos / 10];
                if (centimos % 10 > 0)
                {
                    resultado = resultado + " y " + Unidades[centimos % 10];
                }
            }

            return resultado.Trim();
        }


        /// <summary>
        /// Removes and returns one surname from the end of the list, changing the caller's list.
        /// The last word is the core of the surname. Then up to maxParticulas words directly before
        /// it are moved in front while they are particles, so ["Juan", "de", "la", "Cruz"] with 2
        /// returns "de la Cruz" and leaves ["Juan"]. The list must not be empty, because Last()
        /// throws on an empty list.
        /// </summary>
        static string ConstruirElemento(List<string> partes, int maxParticulas)
        {
            // Extraer la última palabra como núcleo.
            string elemento = partes.Last();
            partes.RemoveAt(partes.Count - 1);

            // Intentar añadir partículas hacia la izquierda.
            for (int i = 0; i < maxParticulas && partes.Count > 0 && Particulas.Contains(partes.Last().ToLower()); i++)
            {
                elemento = partes.Last() + " " + elemento;
                partes.RemoveAt(partes.Count - 1);
            }

            return elemento;
        }

        

        /// <summary>
        /// Attaches a document to a process through the SOAP proxy for the named environment and
        /// translates the proxy's integer result into a Spanish message. The environment must match
        /// "DES", "TEST" or "PROD" exactly, including case. This method doesn't call ValidaToken
        /// itself.
        /// </summary>
        [WebMethod]
        public string m_IntegrarDocumentos(int idProceso, string pm_Ambiente, byte[] pm_Contenido, string pm_name, int pm_IDBliblioteca)
        {
            int res;

            string apiKey = "";

            string user = Parametros.User;
            string pass = Parametros.Password;
            string dom = Parametros.Dominio;

            try
            {

                // Outcome by input: null content with process id 0 returns "no hay id proceso",
                // and null content with any other id returns "Sin documento". Content with id 0
                // also returns "no hay id proceso". Only content together with a non-zero id
                // reaches the proxy.
                if (pm_Contenido != null)
                {

                    if (idProceso != 0)
                    {
                        switch (pm_Ambiente)
                        {
                            case "DES":

                                Micro.servicios.Aura_DES.AuraPortalProcesos proxyDes = new Micro.servicios.Aura_DES.AuraPortalProcesos();

                                apiKey = Parametros.ApiKeyAuraDES;
                                Cookie cook = new Cookie("ApiKey", apiKey);
                                Cookie cook2 = new Cookie("UserData", Micro.servicios.Properties.Parametros.UserDataAura);

                                proxyDes.Url = Micro.servicios.Properties.Parametros.Url_DES;
                                Uri myUri = new Uri(proxyDes.Url);
                                // Both cookies get the host of the proxy URL as their domain.
                                // CookieContainer.Add rejects a cookie without a domain, and the
                                // container only sends cookies to hosts matching it.
                                cook.Domain = myUri.Host;
                                cook2.Domain = myUri.Host;
                                proxyDes.CookieContainer = new CookieContainer();
                                proxyDes.CookieContainer.Add(cook);
                                proxyDes.CookieContainer.Add(cook2);

                                // The library id chooses where the document is filed, and pm_name
                                // becomes its file name. The final argument is fixed at 0 in all
                                // three environments.
                                res = proxyDes.PanelDocIntegrar(idProceso, pm_IDBliblioteca, pm_Contenido, pm_name, 0);
                                break;
                            case "TEST":
                                Micro.servicios.Aura_TEST.AuraPortalProcesos proxyTEST = new Micro.servicios.Aura_TEST.AuraPortalProcesos();

                                apiKey = Parametros.ApiKeyAuraTEST;
                                Cookie cookTEST = new Cookie("ApiKey", apiKey);
                                Cookie cook2TEST = new Cookie("UserData", Micro.servicios.Properties.Parametros.UserDataAura);

                                proxyTEST.Url = Micro.servicios.Properties.Parametros.Url_TEST;
                                Uri myUriTEST = new Uri(proxyTEST.Url);
                                cookTEST.Domain = myUriTEST.Host;
                                cook2TEST.Domain = myUriTEST.Host;
                                proxyTEST.CookieContainer = new CookieContainer();
                                proxyTEST.CookieContainer.Add(cookTEST);
                                proxyTEST.CookieContainer.Add(cook2TEST);

                                res = proxyTEST.PanelDocIntegrar(idProceso, pm_IDBliblioteca, pm_Contenido, pm_name, 0);
                                break;
                            case "PROD":
                                Micro.servicios.Aura_PROD.AuraPortalProcesos proxyProd = new Micro.servicios.Aura_PROD.AuraPortalProcesos();

                                apiKey = Parametros.ApiKeyAuraPROD;
                                Cookie cookProd = new Cookie("ApiKey", apiKey);
                                Cookie cook2Prod = new Cookie("UserData", Micro.servicios.Properties.Parametros.UserDataAura);

                                proxyProd.Url = Micro.servicios.Properties.Parametros.Url_PROD;
                                Uri myUriProd = new Uri(proxyProd.Url);
                                cookProd.Domain = myUriProd.Host;
                                cook2Prod.Domain = myUriProd.Host;
                                proxyProd.CookieContainer = new CookieContainer();
                                proxyProd.CookieContainer.Add(cookProd);
                                proxyProd.CookieContainer.Add(cook2Prod);

                                res = proxyProd.PanelDocIntegrar(idProceso, pm_IDBliblioteca, pm_Contenido, pm_name, 0);
                                break;
                            default:
                                // An unrecognised environment sets res to 1 without calling any
                                // proxy, so the switch below reports "Ambiente no válido".
                                res = 1;
                                break;
                        }

                        // Evaluar el código de devolución
                        switch (res)
                        {
                            // Result 0 means the document was attached. The negative codes listed
                            // are turned into specific messages, and any other value is returned
                            // with its number in the text.
                            case 0:
                                return "Actualizado";
                            case 1:
                                return "Ambiente no válido";
                            case -2:
                                return "El proceso ha terminado. No se pueden vincular documentos.";
                            case -6:
                                return "El término indicado no existe.";
                            case -7:
                                return "El término no es de tipo 'Biblioteca'.";
                            case -8:
                                return "El proceso indicado no existe.";
                            case -9:
                                return "Error indefinido.";
                            default:
                                return "Código de Devolución no reconocido: " + res;
                        }

                    }
                    else
                    {
                        return "no hay id proceso";
                    }


                }

                if (idProceso == 0)
                {
                    return "no hay id proceso";
                }

                return "Sin documento";

            }
            catch (Exception ex)
            {
                return "Error: " + ex.Message;
            }

        }


        /// <summary>
        /// Loads a stored document for a reference from the default database and then attaches it
        /// to a process with m_IntegrarDocumentos. The text from that method, or an error text, is
        /// what the caller receives.
        /// </summary>
        [WebMethod]
        public string m_Consulta(string pm_Ambiente, int pm_IDBliblioteca, int pm_idProceso, string pm_Referencia, string pm_user, string pm_pass)
        {

            string res = string.Empty;

            try
            {
                string respValidaToken = apiServices.ValidaToken(pm_user, pm_pass, pm_Ambiente);
                if (respValidaToken != "True")
                {
                    return "Error al validar Token:" + respValidaToken;
                }

                SqlCommand command = new SqlCommand();
                cls_Conexion objConexion = new cls_Conexion();

                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sp_ConsultarDocumentoProceso";
                command.Connection = objConexion.m_ObtenerConexionAmbiente(null);
                command.Parameters.Add("@Referencia", System.Data.SqlDbType.NVarChar).Value = pm_Referencia;
                // The procedure receives a fixed library value, not pm_IDBliblioteca. The caller's
                // library id is used only as the destination in m_IntegrarDocumentos.
                command.Parameters.Add("@IdBiblioteca", System.Data.SqlDbType.NVarChar).Value = 2088;
                

                SqlDataReader sqlDa = command.ExecuteReader();

                if (sqlDa.HasRows != true)
                {
                    res = "El archivo no se encontró en la base de datos";
                    objConexion.m_ObtenerConexionAmbiente(null).Close();

                }
                else
                {
                    // Only the first row is used. Contenido is cast straight to byte[], so a NULL
                    // there throws InvalidCastException and the caller receives "Error: " with the
                    // exception message.
                    sqlDa.Read();
                    byte[] pm_Contenido = (byte[])sqlDa["Contenido"];
                    string pm_Name = sqlDa["Nombre"].ToString();

                   

                    // The content and name are copied out before the connection is closed, because
                    // the reader can't be read after that. Then the environment, destination
                    // library and process id go to m_IntegrarDocumentos.
                    command.Parameters.Clear();
                    objConexion.m_ObtenerConexionAmbiente(null).Close();

                    res = m_IntegrarDocumentos(pm_idProceso, pm_Ambiente, pm_Contenido, pm_Name, pm_IDBliblioteca);

                }
                

            }
            catch (Exception ex)
            {
                res = "Error: " + ex.Message;

            }
            return res;
        }


        /// <summary>
        /// Looks up the process name, identifier and id for a reference through sp_NombreProceso.
        /// The personería methods use the id it returns as the target process.
        /// </summary>
        [WebMethod]
        public cls_Nombre_proceso m_Nombre_proceso(string pm_Referencia, string pm_Usuario, string pm_Pass, string pm_Ambiente)
        {

            cls_Nombre_proceso respuesta = new cls_Nombre_proceso();

            respuesta.CodigoDevolucion = "";
            respuesta.Nombre_proceso = "";
            respuesta.Identificador = "";

            try
            {

                string respValidaToken = apiServices.ValidaToken(pm_Usuario, pm_Pass, pm_Ambiente);
                if (respValidaToken == "True")
                {
                    SqlCommand command = new SqlCommand();
                    cls_Conexion objConexion = new cls_Conexion();

                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "sp_NombreProceso";
                    command.Connection = objConexion.m_ObtenerConexionAmbiente(null);
                    command.Parameters.Add("@Referencia", System.Data.SqlDbType.NVarChar).Value = pm_Referencia;
                    SqlDataReader sqlDa = command.ExecuteReader();

                    if (sqlDa.HasRows != true)
                    {
                        respuesta.CodigoDevolucion = "No encontrado";

                    }
                    else
                    {
                        // Only the first matching row is read. IdProceso is filled only here, so
                        // "No encontrado" or a failed credential check leaves it at whatever
                        // cls_Nombre_proceso starts with.
                        sqlDa.Read();
                        respuesta.Nombre_proceso = sqlDa["NombreProceso"].ToString();
                        respuesta.Identificador = sqlDa["Identificador"].ToString();
                        respuesta.IdProceso = Convert.ToInt32(sqlDa["IdProceso"]);
                        respuesta.CodigoDevolucion = "Encontrado";
                    }

                    objConexion.m_ObtenerConexionAmbiente(null).Close();
                }
                else
                {
                    respuesta.CodigoDevolucion = "Error al validar Token:" + respValidaToken;

                }

            }
            catch (Exception ex)
            {
                respuesta.CodigoDevolucion = ex.ToString();

            }

            return respuesta;
        }


        /// <summary>
        /// Looks up only the numeric process id for a reference through sp_ConsultaIdProceso.
        /// IdProceso is set to 0 first, so any failure returns 0 together with the code text.
        /// </summary>
        [WebMethod]
        public cls_Nombre_proceso m_Id_Proceso(string pm_Referencia, string pm_Usuario, string pm_Pass, string pm_Ambiente)
        {

            cls_Nombre_proceso respuesta = new cls_Nombre_proceso();

            respuesta.CodigoDevolucion = "";
            respuesta.IdProceso = 0;
            respuesta.Identificador = "";

            try
            {

                string respValidaToken = apiServices.ValidaToken(pm_Usuario, pm_Pass, pm_Ambiente);
                if (respValidaToken == "True")
                {
                    SqlCommand command = new SqlCommand();
                    cls_Conexion objConexion = new cls_Conexion();

                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "sp_ConsultaIdProceso";
                    command.Connection = objConexion.m_ObtenerConexionAmbiente(null);
                    command.Parameters.Add("@Referencia", System.Data.SqlDbType.NVarChar).Value = pm_Referencia;
                    SqlDataReader sqlDa = command.ExecuteReader();

                    if (sqlDa.HasRows != true)
                    {
                        respuesta.CodigoDevolucion = "No encontrado";

                    }
                    else
                    {
                        sqlDa.Read();

                        // The id is read from the column named ID. Only the first row counts.
                        respuesta.IdProceso = Convert.ToInt32(sqlDa["ID"]);
                        respuesta.CodigoDevolucion = "Encontrado";
                    }

                    objConexion.m_ObtenerConexionAmbiente(null).Close();
                }
                else
                {
                    respuesta.CodigoDevolucion = "Error al validar Token:" + respValidaToken;

                }

            }
            catch (Exception ex)
            {
                respuesta.CodigoDevolucion = ex.ToString();

            }

            return respuesta;
        }


        /// <summary>
        /// Returns the user id linked to a contact id through sp_UserIdExt. A failed credential
        /// check, no rows and any exception all return 0, so callers can't tell those cases apart
        /// from the value.
        /// </summary>
        [WebMethod]
        public int m_UserId(int pm_id, string pm_Usuario, string pm_Pass, string pm_Ambiente)
        {
            int respuesta;

            try
            {
                string respValidaToken = apiServices.ValidaToken(pm_Usuario, pm_Pass, pm_Ambiente);
                if (respValidaToken == "True")
                {
                    SqlCommand command = new SqlCommand();
                    cls_Conexion objConexion = new cls_Conexion();

                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "sp_UserIdExt";
                    command.Connection = objConexion.m_ObtenerConexionAmbiente(null);
                    command.Parameters.Add("@IdContacto ", System.Data.SqlDbType.Int).Value = pm_id;
                    SqlDataReader sqlDa = command.ExecuteReader();

                    if (sqlDa.HasRows != true)
                    {
                        respuesta = 0;

                    }
                    else
                    {
                        sqlDa.Read();
                        respuesta = Convert.ToInt32(sqlDa["_UserID"]);
                    }

                    objConexion.m_ObtenerConexionAmbiente(null).Close();

                }
                else
                {
                    respuesta = 0;
                }


            }
            catch (Exception)
            {
                respuesta = 0;

            }

            return respuesta;
        }


        /// <summary>
        /// Lists the name and e-mail of the contacts linked to an identification through
        /// sp_EmailContacto. It also builds a single text block that starts with a fixed heading
        /// and has one e-mail per line.
        /// </summary>
        [WebMethod]
        public cls_RespuestaContacto m_EmailContacto(
            string pm_Identificacion, string pm_Usuario, string pm_Pass, string pm_Ambiente)
        {

           


            cls_RespuestaContacto respuesta = new cls_RespuestaContacto();
            List<Contacto> listresponse = new List<Contacto>();

            respuesta.CodigoDevolucion = "";
            respuesta.Correos = "Cuentas asociadas a los siguientes correos electrónicos:";
            respuesta.TotalRegistros = 0;
            bool hayregistros = false;

            try
            {
                string respValidaToken = apiServices.ValidaToken(pm_Usuario, pm_Pass, pm_Ambiente);
                if (respValidaToken == "True")
                {
                    SqlCommand command = new SqlCommand();
                    cls_Conexion objConexion = new cls_Conexion();
                    //Declara el SqlDataReader donde se lee a devolver
                    SqlDataReader SQLdata = null;
      

                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "sp_EmailContacto";
                    command.Connection = objConexion.m_ObtenerConexionAmbiente(null);

                    command.Parameters.AddWithValue("@Identificacion", pm_Identificacion);
                    command.ExecuteNonQuery();
                    SQLdata = command.ExecuteReader();

                    while (SQLdata.Read())
                    {
                        hayregistros = true;
                        Contacto obj = new Contacto()
                        {
                            Nombre = SQLdata["Nombre"].ToString(),
                            Correo = SQLdata["Correo"].ToString()
                        };

                        listresponse.Add(obj);
                        // TotalRegistros is overwritten on each row, so it ends up holding the
                        // last row's value. The procedure is expected to repeat the same total on
                        // every row.
                        respuesta.TotalRegistros = Convert.ToInt32(SQLdata["TotalRegistros"]);

                        // Each e-mail is appended on a new line after the heading. Two rows give
                        // the heading, a line break, the first e-mail, another line break and the
                        // second e-mail.
                        respuesta.Correos = respuesta.Correos + System.Environment.NewLine + SQLdata["Correo"];


                        respuesta.CodigoDevolucion = "Sin error";

                    }

                    // Lista is set even when no row came back. In that case hayregistros stays
                    // false and the code is replaced with "No se encontró datos".
                    respuesta.Lista = listresponse;

                    objConexion.m_ObtenerConexionAmbiente(null).Close();

                    if (hayregistros == false)
                    {
                        respuesta.CodigoDevolucion = "No se encontró datos";

                    }


                }
                else
                {
                    respuesta.CodigoDevolucion = "Error al validar Token:" + respValidaToken;

                }

                
            }
            catch (Exception ex)
            {
                respuesta.CodigoDevolucion = ex.ToString();

            }

            return respuesta;

        }



        /// <summary>
        /// Reports how many records match an e-mail through sp_EmailRegistrado. Only the count is
        /// returned; no row data.
        /// </summary>
        [WebMethod]
        public cls_RespuestaEmailContacto m_EmailRegistrado(
            string pm_Email, string pm_Usuario, string pm_Pass, string pm_Ambiente)
        {

        

         
            cls_RespuestaEmailContacto respuesta = new cls_RespuestaEmailContacto();

            respuesta.CodigoDevolucion = "";
            respuesta.TotalRegistros = 0;
            bool hayregistros = false;
            try
            {

                string respValidaToken = apiServices.ValidaToken(pm_Usuario, pm_Pass, pm_Ambiente);
                if (respValidaToken == "True")
                {
                    SqlCommand command = new SqlCommand();
                    cls_Conexion objConexion = new cls_Conexion();
                    //Declara el SqlDataReader donde se lee a devolver
                    SqlDataReader SQLdata = null;


                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "sp_EmailRegistrado";
                    command.Connection = objConexion.m_ObtenerConexionAmbiente(null);

                    command.Parameters.AddWithValue("@Email", pm_Email);
                    command.ExecuteNonQuery();
                    SQLdata = command.ExecuteReader();

                    while (SQLdata.Read())
                    {
                        hayregistros = true;
                        // The count is taken from the last row read, and "Sin error" marks that at
                        // least one row came back.
                        respuesta.TotalRegistros = Convert.ToInt32(SQLdata["TotalRegistros"]);
                        respuesta.CodigoDevolucion = "Sin error";

                    }

                    objConexion.m_ObtenerConexionAmbiente(null).Close();

                    if (hayregistros == false)
                    {
                        respuesta.CodigoDevolucion = "No se encontró datos";

                    }

                }
                else
                {
                    respuesta.CodigoDevolucion = "Error al validar Token:" + respValidaToken;

                }


            }
            catch (Exception ex)
            {
                respuesta.CodigoDevolucion = ex.ToString();

            }

            return respuesta;

        }

       /// <summary>
       /// Gets the legal representatives of an identification from the external appointments API.
       /// Only appointments with judicial and extrajudicial representation are kept. The defaults
       /// set at the top are what the caller sees when the API returns nothing usable.
       /// </summary>
       [WebMethod]
       public cls_RepresentanteLegal m_RepresentatesLegales(
                string pm_Identificacion, string pm_Usuario, string pm_Pass, string pm_Ambiente)
        {
            cls_RepresentanteLegal respuesta = new cls_RepresentanteLegal
            {
                Representantes = new List<cls_Representante>(),
                CodigoDevolucion = "Error en la consulta",
                errorDescripcion = "Sin respuesta del API."
            };
            try
            {
                string respValidaToken = apiServices.ValidaToken(pm_Usuario, pm_Pass, pm_Ambiente);
                if (respValidaToken == "True")
                {
                    // Obtener token
                    string token = apiServices.ObtenerTokenDesdeAPI();
                    // A blank token, or one whose text starts with "Error" or "Excepción", is
                    // treated as a failure to get one. errorDescripcion "1" marks the token
                    // failures.
                    if (string.IsNullOrWhiteSpace(token) || token.StartsWith("Error") || token.StartsWith("Excepción"))
                    {
                        respuesta.errorDescripcion = "1";
                        respuesta.CodigoDevolucion = "No se pudo obtener el token. Detalles: " + token;
                        return respuesta;
                    }

                    // The async calls are waited on synchronously with .Result. A failure inside
                    // them reaches the catch wrapped in an AggregateException, whose message is
                    // generic text rather than the inner error.
                    if(!apiServices.ValidarTokenJWTAsync(token).Result)
                    {
                        respuesta.errorDescripcion = "1";
                        respuesta.CodigoDevolucion = "El token recibido no es válido o ha expirado.";
                        return respuesta;
                    }
                    
                    ApiServices.DataNombramientosRaw data = apiServices.ConsultarNombramientosAsync(pm_Identificacion, token).Result;
                    // An API error keeps CodigoDevolucion at its default "Error en la consulta"
                    // and passes the API's description on, or a fixed text when there is none.
                    if (data == null || data.resultado == null || data.resultado.error != "0")
                    {
                        respuesta.errorDescripcion = data?.resultado?.errorDescripcion ?? "Error desconocido.";
                        return respuesta;
                    }

                    
                    // The raw JSON of the same response is deserialized a second time into the
                    // filtered appointment shape that has the fields used below.
                    ApiServices.ResultadoNombramientosRoot resultado = JsonConvert.DeserializeObject<ApiServices.ResultadoNombramientosRoot>(data.RawJson);


                        if (resultado?.nombramientos != null)
                    {
                        foreach (ApiServices.NombramientoFiltrado nombram in resultado.nombramientos)
                        {
                            // The representation text must match exactly, including case and
                            // spacing. All other appointments are skipped.
                            if (nombram.representacion == "REPRESENTACION JUDICIAL Y EXTRAJUDICIAL")
                            {
                                int tipoIdentificacion = 0;
                                // Identification type 1 is reported as 132, and every other type
                                // is passed through unchanged.
                                if (nombram.cIdentificacion == 1)
                                {
                                    tipoIdentificacion = 132;
                                }
                                else
                                {
                                    tipoIdentificacion = nombram.cIdentificacion;

                                }
                                cls_Representante representatn = new cls_Representante()
                                {
                                    Identificacion = nombram.aNumIdentificac, 
                                    NombreCompleto = nombram.nombrePersona, 
                                    Representacion = nombram.representacion,
                                    TipoIdentificacion = tipoIdentificacion
                                } ;

                                respuesta.Representantes.Add(representatn);
                                 
                            }

                            // These are set for every appointment in the list, not only for
                            // matches. A non-empty list with no matching representative still
                            // returns "Consulta realizada" with an empty Representantes list,
                            // while a null or empty list keeps the defaults.
                            respuesta.CodigoDevolucion = "Consulta realizada";
                            respuesta.errorDescripcion = "OK";
                        }

                    }
                   
                   
                }
                else
                {
                    respuesta.CodigoDevolucion = "Error al validar Token:" + respValidaToken;


                }

                
                
            }
            catch (Exception ex)
            {
                respuesta.CodigoDevolucion = "Excepción no controlada";
                respuesta.errorDescripcion = ex.Message;                
            }
            return respuesta;
        }



        /// <summary>
        /// Checks the legal-entity status of an identification. When the status call reports error
        /// "0", it fetches the certificate PDF and attaches it to the process found for
        /// pm_referencia. pm_Usuario and pm_Pass reach ValidaToken only through m_Nombre_proceso.
        /// </summary>
        [WebMethod]
        public cls_RespuestaPersoneria m_ObtenerPersoneria(string pm_Identificacion, int pm_IdBiblioteca, string pm_Ambiente, string pm_referencia, string pm_Usuario, string pm_Pass)
        {
            cls_RespuestaPersoneria response = new cls_RespuestaPersoneria();
            string apiKey = string.Empty;

            try
            {
                // Obtener token
                string token = apiServices.ObtenerTokenDesdeAPI();
                if (string.IsNullOrWhiteSpace(token) || token.StartsWith("Error") || token.StartsWith("Excepción"))
                {
                    response.MensajeError = "1";
                    response.CodigoDevolucion = "No se pudo obtener el token. Detalles: " + token;
                    return response;
                }
                if (!apiServices.ValidarTokenJWTAsync(token).Result)
                {
                    response.MensajeError = "1";
                    response.CodigoDevolucion = "El token recibido no es válido o ha expirado.";
                    return response;
                }

                // Consultar estado de personería
                cls_RespuestaGetPersoneria getResponse = apiServices.GetPersoneriaAsync(pm_Identificacion, token).Result;
                // These fields keep the status call's description and error code when that code
                // isn't "0", and the method then returns without fetching the PDF.
                response.CodigoDevolucion = "MensajeGetPersoneria: " + getResponse.ErrorDescripcion;
                response.MensajeError = getResponse.Error;

                if (getResponse.Error == "0")
                {
                    // Consultar documento PDF
                    Micro.servicios.Entidades.ApiServices.DataPersoneria data = apiServices.ConsultarPersoneriaAsync(pm_Identificacion, token).Result;

                    if (data?.PdfBytes != null)
                    {
                        // The PDF arrives as base64 text. Invalid base64 makes FromBase64String
                        // throw, and the catch returns that message.
                        byte[] pdfBytes = Convert.FromBase64String(data.PdfBytes);

                        // The process id comes from the reference lookup. If that lookup fails,
                        // m_IntegrarDocumentos receives whatever IdProceso it left and reports the
                        // outcome in its own message, which becomes CodigoDevolucion.
                        cls_Nombre_proceso inf = m_Nombre_proceso(pm_referencia, pm_Usuario, pm_Pass, pm_Ambiente);



                        // Integrar documento
                        string integracion = m_IntegrarDocumentos(inf.IdProceso, pm_Ambiente, pdfBytes, "PersoneriaJuridica.pdf", pm_IdBiblioteca);

                        // On this path CodigoDevolucion holds m_IntegrarDocumentos's message, and
                        // MensajeError holds the API's message about the PDF.
                        response.CodigoDevolucion = integracion;
                        response.MensajeError = data.ErrorMensaje + apiKey;
                    }
                    else
                    {
                        response.CodigoDevolucion = data.ErrorMensaje;
                        response.MensajeError = apiKey;
                    }
                }
            }
            catch (Exception ex)
            {
                response.CodigoDevolucion = ex.Message;
                response.MensajeError = "Excepción no controlada";
            }

            return response;
        }


        /// <summary>
        /// Same PDF fetch and attachment as m_ObtenerPersoneria, but without the preliminary status
        /// check, so the document is requested directly.
        /// </summary>
        [WebMethod]
        public cls_RespuestaPersoneria m_DocumentoPersoneria(string pm_Identificacion, int pm_IdBiblioteca, string pm_Ambiente, string pm_referencia, string pm_Usuario, string pm_Pass)
        {
            cls_RespuestaPersoneria response = new cls_RespuestaPersoneria();
            string apiKey = string.Empty;

            try
            {
                // Obtener token
                string token = apiServices.ObtenerTokenDesdeAPI();

                if (string.IsNullOrWhiteSpace(token) || token.StartsWith("Error") || token.StartsWith("Excepción"))
                {
                    response.MensajeError = "1";
                    response.CodigoDevolucion = "No se pudo obtener el token. Detalles: " + token;
                    return response;
                }
                if (!apiServices.ValidarTokenJWTAsync(token).Result)
                {
                    response.MensajeError = "1";
                    response.CodigoDevolucion = "El token recibido no es válido o ha expirado.";
                    return response;
                }

                // Consultar documento PDF
                Micro.servicios.Entidades.ApiServices.DataPersoneria resultDoc = apiServices.ConsultarPersoneriaAsync(pm_Identificacion, token).Result;

                if (resultDoc?.PdfBytes != null)
                {
                    byte[] pdfBytes = Convert.FromBase64String(resultDoc.PdfBytes);

                    cls_Nombre_proceso inf = m_Nombre_proceso(pm_referencia, pm_Usuario, pm_Pass, pm_Ambiente);



                    // Integrar documento
                    string integracion = m_IntegrarDocumentos(inf.IdProceso, pm_Ambiente, pdfBytes, "PersoneriaJuridica.pdf", pm_IdBiblioteca);

                    response.CodigoDevolucion = integracion;
                    response.MensajeError = resultDoc.ErrorMensaje + apiKey;
                }
                else
                {
                    response.CodigoDevolucion = resultDoc.ErrorMensaje;
                    response.MensajeError = apiKey;
                }
            }
            catch (Exception ex)
            {
                response.CodigoDevolucion = ex.Message;
                response.MensajeError = "Excepción no controlada";
            }

            return response;
        }



        /// <summary>
        /// Sends a domiciliación request for an account to the external API. The caller gets either
        /// the API's own response object unchanged or a local response with ErrorCodigo "1" and a
        /// message about the step that failed.
        /// </summary>
        [WebMethod]
        public ApiServices.DomiciliacionResponse m_Domiciliar(string pm_Identificacion, string pm_Cuenta, string pm_NombreTitular, string pm_Usuario, string pm_Pass, string pm_Ambiente)
        {
            ApiServices.DomiciliacionResponse res = new ApiServices.DomiciliacionResponse
            {
                ErrorCodigo = "1",
                ErrorMensaje = "Sin respuesta del API"
            };


            try
            {
                string respValidaToken = apiServices.ValidaToken(pm_Usuario, pm_Pass, pm_Ambiente);
                if (respValidaToken != "True")
                {
                    res.ErrorMensaje = "Error al validar Token:" + respValidaToken;
                    return res;
                }

                // Obtener token JWT
                string token = apiServices.ObtenerTokenDesdeAPI();
                if (string.IsNullOrWhiteSpace(token) || token.StartsWith("Error") || token.StartsWith("Excepción"))
                {
                    res.ErrorMensaje = "Error al obtener token: " + token;
                    return res;
                }
                if (!apiServices.ValidarTokenJWTAsync(token).Result)
                {
                    res.ErrorMensaje = "El token recibido no es válido o ha expirado.";
                    return res;
                }

                // The same formatted identification is sent both as the account holder's and as
                // the origin identification. Moneda is fixed at 0 and the description is a fixed
                // text.
                string idFormateada = apiServices.FormatearIdentificacion(pm_Identificacion);

                // Crear request
                ApiServices.DomiciliacionRequest request = new ApiServices.DomiciliacionRequest
                {
                    cuentaCliente = pm_Cuenta,
                    descripcion = "CONSULTA VUI",
                    identificacion = idFormateada,
                    identificacionOrigen = idFormateada,
                    moneda = 0,
                    nombreOrigen = pm_NombreTitular
                };

                // Ejecutar consulta sincrónica (usando .Result)
                ApiServices.DomiciliacionResponse response = apiServices.EnviarDomiciliacionAsync(request, token).Result;


                if (response == null)
                {
                    res.ErrorMensaje = "La respuesta del API fue nula.";
                    return res;
                }

                // A non-null API response is returned as-is, so its error fields come from the
                // API, not from the defaults above.
                return response;
                
            }
            catch (Exception ex)
            {
                res.ErrorMensaje = "Excepción: " + ex.Message;
                return res;
            }

        }




        /// <summary>
        /// Prices a tariff item for an institution: it fetches the item's amount and percentages
        /// from the external API and converts a dollar amount with the exchange rate. It then adds
        /// VAT, administrative and card surcharges to amount × quantity.
        /// </summary>
        [WebMethod]
        public cls_RespuestaTarifa m_ConsultarTarifa(int pm_IdInstitucion,
                                                     int pm_IdArticulo,
                                                     int pm_Cantidad,
                                                     decimal pm_Monto,
                                                     string pm_Usuario,
                                                     string pm_Pass,
                                                     string pm_Ambiente)
        {
            cls_RespuestaTarifa respuesta = new cls_RespuestaTarifa();

            try
            {


                string respValidaToken = apiServices.ValidaToken(pm_Usuario, pm_Pass, pm_Ambiente);
                if (respValidaToken == "True")
                {
                    // Crear el cliente del servicio
                    TarifaService.ServicioEmpresaClient Cliente = new TarifaService.ServicioEmpresaClient();


                    // Obtener token desde la API
                    string token = apiServices.ObtenerTokenDesdeAPI();
                    if (string.IsNullOrWhiteSpace(token) || token.StartsWith("Error") || token.StartsWith ("Excepción"))
                    {
                        respuesta.CodigoDevolucion = "No se pudo obtener el token. Detalles: " + token;
                        return respuesta;
                    }

                    if (!apiServices.ValidarTokenJWTAsync(token).Result)
                    {
                        respuesta.CodigoDevolucion = "El token recibido no es válido o ha expirado.";
                        return respuesta;
                    }

                    // Consultar tarifa y monto máximo
                    ApiServices.TarifaResponse data = apiServices.ConsultarTarifaAsync(pm_IdArticulo, pm_IdInstitucion, token).Result;


                    if ((data.respuesta == null) || (data.respuesta.Count >0))
                    {
                        respuesta.CodigoDevolucion = "Error:" + data.estado;
                    }
                    List<ApiServices.Articulo> articulo = data.respuesta;

                    
                    
                    
                    if (articulo != null && articulo.Count > 0)
                    {

                        // Only the first item of the list is used. Its percentages are whole
                        // numbers, so a value of 13 means 13%.
                        decimal iva = articulo[0].impuestoIVA;
                        decimal admin = articulo[0].porcenAdmin;
                        decimal tarjeta = articulo[0].porcenTarjeta;
                        decimal tarifaAdmi = 0;
                        decimal tarifaTarjeta = 0;
                        decimal montoart = 0;
                       

                        decimal montoIVA = 0;

                        // Currency 2 is converted with the USD exchange rate from the payments
                        // client. For example, 50 at a rate of 510 gives 25500 per unit, and
                        // moneda describes both figures. Currency 1 is used as-is and labelled
                        // "Colones". For any other currency montoart stays 0 and moneda is left
                        // unset.
                        if (articulo[0].idMoneda == 2)
                        {
                            var cliente = new Micro.servicios.VELMERA.PagosSinpePruebas.PagosSINPEServicioClient();

                            decimal tipoCambio = cliente.ObtenerTipoCambio(ConstantesTipoMoneda.USD);
                            cliente.Close();
                            montoart = articulo[0].monto * tipoCambio;
                            respuesta.moneda = articulo[0].monto + " Dólares Tipo de cambio " + tipoCambio;
                        }
                        if (articulo[0].idMoneda == 1)
                        {
                            respuesta.moneda = "Colones";
                            montoart = articulo[0].monto;
                        }

                        // An item amount of 0 means the caller's pm_Monto is used instead,
                        // replacing any converted value.
                        if (articulo[0].monto == 0)
                        {
                            montoart = pm_Monto;

                        }
                        decimal subtotal = montoart * pm_Cantidad;

                        
                        // The three charges are all computed on the same subtotal, and none of
                        // them compounds on another. For example, an amount of 10000, quantity 2,
                        // VAT 13, admin 2 and card 3 gives a subtotal of 20000, so the total is
                        // 22600 + 400 + 600 = 23600. No rounding is applied.
                        montoIVA = subtotal + (subtotal * (iva / 100));
                        tarifaAdmi = (subtotal * (admin / 100));
                        tarifaTarjeta = (subtotal * (tarjeta / 100));


                        respuesta.MontoTotal = montoIVA + tarifaAdmi + tarifaTarjeta;
                        respuesta.Descripcion = articulo[0].descripcion;
                        
                        
                        respuesta.CodigoDevolucion = "Monto obtenido";
                    }
                    else
                    {
                        // An empty or missing item list returns a total of 0, "No disponible" and
                        // "No se encontro articulo".
                        respuesta.MontoTotal = 0;
                        respuesta.Descripcion = "No disponible";
                        respuesta.CodigoDevolucion = "No se encontro articulo";
                    }
                }
                else
                {
                    respuesta.CodigoDevolucion = "Error al validar Token:" + respValidaToken;
                }
            }

         catch (Exception ex)
         {
                respuesta.CodigoDevolucion = ex.ToString();
         }
            return respuesta;
        }
    }
}
