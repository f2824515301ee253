/*
 * Wraps the site's SQL Server access. Each call opens a fresh connection from the ConnString app
 * setting and runs one text command, then returns either the first result set as a DataTable or
 * completion of a write. Most named helpers pass fixed SQL to the four
 * ExecuteSqlRead/ExecuteSqlWrite overloads, with values bound through MakeParam; LoginCheck runs
 * its own data reader instead. No connection or other state is kept between calls, so methods can
 * be called in any order and each call stands alone.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Configuration;

namespace brivalin.sql
{
    /// <summary>
    /// Has no fields, so an instance only gives access to the methods; the pages create a new one
    /// for each call.
    /// </summary>
    public class AdoSql
    {
        public AdoSql() { }

        /// <summary>
        /// Runs the text as a plain command and returns the first table filled. SqlDataAdapter.Fill
        /// opens the closed connection itself and closes it after filling, which is why there is no
        /// Open or Close here. A statement that returns no result set leaves the DataSet with no
        /// tables, and Tables[0] then throws. A call with only a SQL string binds to this overload
        /// rather than the params one, because C# prefers the normal form over the expanded form.
        /// </summary>
        public DataTable ExecuteSqlRead(string SqlString)
        {
            SqlCommand mycmd = new SqlCommand();
            mycmd.Connection = new SqlConnection(ConfigurationSettings.AppSettings["ConnString"]);
            mycmd.CommandText = SqlString;
            mycmd.CommandType = CommandType.Text;
            SqlDataAdapter adapter = new SqlDataAdapter(mycmd);
            DataSet dataset = new DataSet();
            adapter.Fill(dataset);
           DataTable result = dataset.Tables[0];
            return result;
        }

        /// <summary>
        /// The connection is opened before the try, so a failed Open throws straight to the caller.
        /// Once it is open, the finally closes it even when ExecuteNonQuery throws. The method
        /// returns true whenever it returns at all, so callers see failure only as an exception,
        /// never as false.
        /// </summary>
        public bool ExecuteSqlWrite(string SqlString)
        {
                SqlCommand mycmd = new SqlCommand();
                mycmd.Connection = new SqlConnection(ConfigurationSettings.AppSettings["ConnString"]);
                mycmd.CommandText = SqlString;
                mycmd.CommandType = CommandType.Text;
                mycmd.Connection.Open();
                try
                {
                    mycmd.ExecuteNonQuery();
                }
                finally
                {
                    mycmd.Connection.Close();
                }
                return true;

        }

        /// <summary>
        /// Works like the single-argument read but also binds the given parameters by name. A null
        /// array is skipped and an empty one adds nothing.
        /// </summary>
        public DataTable ExecuteSqlRead(string SqlString, params SqlParameter[] parameters)
        {
            SqlCommand mycmd = new SqlCommand();
            mycmd.Connection = new SqlConnection(ConfigurationSettings.AppSettings["ConnString"]);
            mycmd.CommandText = SqlString;
            mycmd.CommandType = CommandType.Text;
            if (parameters != null)
            {
                mycmd.Parameters.AddRange(parameters);
            }
            SqlDataAdapter adapter = new SqlDataAdapter(mycmd);
            DataSet dataset = new DataSet();
            adapter.Fill(dataset);
            DataTable result = dataset.Tables[0];
            return result;
        }

        /// <summary>
        /// Parameterized counterpart of ExecuteSqlWrite with the same open/close order and the same
        /// true-or-throw result. Parameters are attached before the connection is opened.
        /// </summary>
        public bool ExecuteSqlWrite(string SqlString, params SqlParameter[] parameters)
        {
            SqlCommand mycmd = new SqlCommand();
            mycmd.Connection = new SqlConnection(ConfigurationSettings.AppSettings["ConnString"]);
            mycmd.CommandText = SqlString;
            mycmd.CommandType = CommandType.Text;
            if (parameters != null)
            {
                mycmd.Parameters.AddRange(parameters);
            }
            mycmd.Connection.Open();
            try
            {
                mycmd.ExecuteNonQuery();
            }
            finally
            {
                mycmd.Connection.Close();
            }
            return true;
        }

        private static SqlParameter MakeParam(string name, string value)
        {
            return new SqlParameter(name, value ?? string.Empty);
        }

        //管理员Admin登陆验证
        public DataTable adminlogin(string UserNameStr, string PassWordStr)
        {
            // Returns every admin row whose name and password both match, so an empty table means
            // no match.
            string strSql = "select * from admin where (user_name=@username) and (user_password=@password)";
            DataTable result = ExecuteSqlRead(strSql, MakeParam("@username", UserNameStr), MakeParam("@password", PassWordStr));
            return result;
        }

        public DataTable findpppoe(string username,int idnum)
        {
            // Finds other records that use the same dial-up name by leaving out the row whose id
            // equals idnum. For example, username 'abc' with idnum 5 returns the rows named 'abc'
            // except id 5, so an empty table means no other record holds that name.
            string strSql = "select user_pppoed from user_inform where (user_pppoed=@username) and (id<>" + idnum + ")";
            DataTable result = ExecuteSqlRead(strSql, MakeParam("@username", username));
            return result;
        }

        //普通用户登陆检查 web用
        public bool LoginCheck(string UserNameStr, string PassWordStr)
        {
            // Unlike xiaoyan, this matches the user_name column rather than user_pppoed. The
            // reader loop sets rowhas only when a row comes back, so the result is true for one or
            // more matches and false for none.
            string strSql = "select user_name,user_password from user_inform where user_name=@username and user_password=@password";
            SqlConnection conn = new SqlConnection(ConfigurationSettings.AppSettings["ConnString"]);
            SqlCommand cmd = new SqlCommand(strSql, conn);
            cmd.Parameters.Add(MakeParam("@username", UserNameStr));
            cmd.Parameters.Add(MakeParam("@password", PassWordStr));
            // The finally closes the connection whether or not reading succeeds.
            conn.Open();
            bool rowhas=false;
            try
            {
                SqlDataReader _sqlreader = cmd.ExecuteReader();
                while (_sqlreader.Read())
                {
                    rowhas = true;
                }
                _sqlreader.Close();
            }
            finally
            {
                conn.Close();
            }
           if (rowhas==true)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        //充值用，读卡
        public DataTable readcard(string cardnumber, string cardpass)
        {
            // Only cards whose card_stat equals '新卡' match. The recharge page sets card_stat to
            // '废卡' after use, so readcard returns a card for recharge only once. It does not check
            // card_enddate; the caller does.
            string strSql = "select card_number,card_count,card_enddate from count_card where (card_number=@cardnumber) and (card_pass=@cardpass) and (card_stat='新卡')";
            DataTable result = ExecuteSqlRead(strSql, MakeParam("@cardnumber", cardnumber), MakeParam("@cardpass", cardpass));
            return result;
        }

        //检验用户注册
        public DataTable regjianyan(string UserNameStr)
        {
            // A non-empty result means the dial-up name is already present in user_inform.
            string strSql = "select user_pppoed from user_inform where user_pppoed=@username";
            DataTable result = ExecuteSqlRead(strSql, MakeParam("@username", UserNameStr));
            return result;
        }

        //普通用户登陆检查 应用用
        public DataTable xiaoyan(string UserNameStr, string PassWordStr)
        {
            // Matches on the dial-up name (user_pppoed) rather than the user_name column checked
            // by LoginCheck, and returns the rows for the caller to count.
            string strSql = "select user_pppoed,user_password from user_inform where user_pppoed=@username and user_password=@password";
            DataTable result = ExecuteSqlRead(strSql, MakeParam("@username", UserNameStr), MakeParam("@password", PassWordStr));
            return result;
        }

        //是否有这个服务存在
        public DataTable xnzyfuwu(string UserNameStr, string PassWordStr)
        {
            // Looks up the same name/password pair in the service table user_pppoe instead of
            // user_inform.
            string strSql = "select user_name,user_password from user_pppoe where user_name=@username and user_password=@password";
            DataTable result = ExecuteSqlRead(strSql, MakeParam("@username", UserNameStr), MakeParam("@password", PassWordStr));
            return result;
        }
        
        //读取服务数据
        public DataTable findservice(string UserNameStr)
        {
            string strSql = "select user_name from user_pppoe where user_name=@username";
            DataTable result = ExecuteSqlRead(strSql, MakeParam("@username", UserNameStr));
            return result;
        }

        
        public DataTable  readuser(string username)
        {
            // user_inform is searched by three keys: user_pppoed here, and user_name and
            // user_telephone in the next two methods. Userappend uses this method to detect an
            // existing dial-up account, and index.aspx uses it to read the current balance.
            string strSql = "select * from user_inform where user_pppoed=@username";
            DataTable result = ExecuteSqlRead(strSql, MakeParam("@username", username));
            return result;
        }
        public DataTable readusername(string username)
        {
            string strSql = "select * from user_inform where user_name=@username";
            DataTable result = ExecuteSqlRead(strSql, MakeParam("@username", username));
            return result;
        }
        public DataTable readusertel(string telphone)
        {
            string strSql = "select * from user_inform where user_telephone=@telphone";
            DataTable result = ExecuteSqlRead(strSql, MakeParam("@telphone", telphone));
            return result;
        }
        public DataTable readuserid(int id)
        {
            string strSql = "select * from user_inform where id=" + id;
            DataTable result = ExecuteSqlRead(strSql);
            return result;
        }
        public DataTable readuserpass(string username)
        {
            string strSql = "select user_password from user_inform where user_pppoed=@username";
            DataTable result = ExecuteSqlRead(strSql, MakeParam("@username", username));
            return result;
        }
        public DataTable readalluser()
        {
            // Lists the newest registrations first, by user_date descending.
            string strSql = "select * from user_inform order by user_date desc";
            DataTable result = ExecuteSqlRead(strSql);
            return result;
        }

        public DataTable readproduct()
        {
            string strSql = "select * from product";
            DataTable result = ExecuteSqlRead(strSql);
            return result;
        }
        public DataTable ReadproductByID(int id)
        {
            // Runs the same query as readproductone.
            string strSql = "select * from product where id=" +id;
            DataTable result = ExecuteSqlRead(strSql);
            return result;
        }

        public DataTable readproductone(int id)
        {
            string strSql = "select * from product where id=" + id;
            DataTable result = ExecuteSqlRead(strSql);
            return result;
        }

        public DataTable readproductname(string daikuan)
        {
            // Matches product_rate; readtimejiage matches product_name instead.
            string strSql = "select * from product where product_rate=@daikuan";
            DataTable result = ExecuteSqlRead(strSql, MakeParam("@daikuan", daikuan));
            return result;
        }

        public DataTable readtimejiage(string product_name)
        {
            string strSql = "select * from product where product_name=@product_name";
            DataTable result = ExecuteSqlRead(strSql, MakeParam("@product_name", product_name));
            return result;
        }
        public DataTable readservice(string username)
        {
            // Puts the earliest-expiring service rows first.
            string strSql = "select * from user_pppoe where user_name=@username order by user_enddate asc";
            DataTable result = ExecuteSqlRead(strSql, MakeParam("@username", username));
            return result;
        }
        public DataTable readservicedaoqi(DateTime tempdate)
        {
            // Lists users whose service ends later than one day from now and no later than
            // tempdate, joining user_inform to user_pppoe on the dial-up name. Both dates become
            // quoted text through DateTime.ToString, so their format follows the current culture
            // and SQL Server must be able to read it. For example, a tempdate seven days ahead
            // returns services ending between one and seven days from now.
            string strSql = "select user_inform.user_name,user_inform.user_address,user_inform.user_telephone,user_inform.user_pppoed,user_inform.user_password,user_pppoe.user_begindate,user_pppoe.user_enddate,user_pppoe.rate  from user_inform,user_pppoe where (user_pppoe.user_enddate>'" + DateTime.Now.AddDays(1) + "') and (user_pppoe.user_enddate<='" + tempdate + "')and(user_inform.user_pppoed=user_pppoe.user_name)";
            DataTable result = ExecuteSqlRead(strSql);
            return result;
        }

        public DataTable readserviceid(int id)
        {
            string strSql = "select * from user_pppoe where id=" + id;
            DataTable result = ExecuteSqlRead(strSql);
            return result;
        }
        //用于显示全部服务
        public DataTable readallservice()
        {
            string strSql = "select * from user_pppoe";
            DataTable result = ExecuteSqlRead(strSql);
            return result;
        }
        //读取在线状况
        public DataTable readonline()
        {
            // Filters on the status literal '在线' and lists names in descending order.
            string strSql = "select * from user_pppoe where user_stat='在线'order by user_name desc";
            DataTable result = ExecuteSqlRead(strSql);
            return result;
        }

      
        public DataTable readuserorder()
        {
            string strSql = "select * from user_order";
            DataTable result = ExecuteSqlRead(strSql);
            return result;
        }

        public DataTable readorder(string username)
        {
            string strSql = "select * from user_order where user_name=@username";
            DataTable result = ExecuteSqlRead(strSql, MakeParam("@username", username));
            return result;
        }
        public void Addorder(string username,int day,float count,string rate )
        {
            // begin_date, day and count all go in as text through ToString, so the server converts
            // them to the column types. The text of count uses the current culture's decimal
            // separator.
            string strSql = "insert into user_order (user_name,begin_date,day,count,Rate) values (@username,@begin_date,@day,@count,@rate)";
            this.ExecuteSqlWrite(strSql,
                MakeParam("@username", username),
                MakeParam("@begin_date", System.DateTime.Now.ToString()),
                MakeParam("@day", day.ToString()),
                MakeParam("@count", count.ToString()),
                MakeParam("@rate", rate));
        }

        public DataTable readcountlog()
        {
            string strSql = "select * from user_countlog";
            DataTable result = ExecuteSqlRead(strSql);
            return result;
        }
        public DataTable readcountlogdate(DateTime startdate,DateTime enddate,string username)
        {
            // Both ends of the date range are inclusive, and the dates are sent as
            // culture-formatted strings for the server to convert. Recharge-card entries written
            // by index.aspx carry a fixed literal in manager, so filtering by an admin name leaves
            // them out.
            string strSql = "select * from user_countlog where (indate>=@startdate) and (indate<=@enddate)and (manager=@username)";
            DataTable result = ExecuteSqlRead(strSql,
                MakeParam("@startdate", startdate.ToString()),
                MakeParam("@enddate", enddate.ToString()),
                MakeParam("@username", username));
            return result;
        }
        //读取操作记录（bas操作记录）
        public DataTable readlog(string username)
        {
            // Lists the newest log entries first, by log_id descending.
            string strSql = "select * from log where log_user=@username order by log_id desc";
            DataTable result = ExecuteSqlRead(strSql, MakeParam("@username", username));
            return result;
        }


        public DataTable readrate()
        {
            string strSql = "select * from Rate";
            DataTable result = ExecuteSqlRead(strSql);
            return result;
        }
        public DataTable readnas()
        {
            string strSql = "select * from nas";
            DataTable result = ExecuteSqlRead(strSql);
            return result;
        }
        public DataTable readrateid(int id)
        {
            string strSql = "select * from Rate where id=" + id;
            DataTable result = ExecuteSqlRead(strSql);
            return result;
        }
        public DataTable readadminall()
        {
            string strSql = "select * from admin";
            DataTable result = ExecuteSqlRead(strSql);
            return result;
        }
        public DataTable readadminid(int id)
        {
            string strSql = "select * from admin where id=" + id;
            DataTable result = ExecuteSqlRead(strSql);
            return result;
        }
        public DataTable readdatacontrol()
        {
            string strSql = "select * from datecontrol";
            DataTable result = ExecuteSqlRead(strSql);
            return result;
        }
        public DataTable readdateid(int id)
        {
            string strSql = "select * from datecontrol where id=" + id;
            DataTable result = ExecuteSqlRead(strSql);
            return result;
        }
    }
}
