-- data\zalvemex-edm-log.db (EDMDBHelper.strEDMLogConn): the send log.
create table if not exists PostLog(log_id int primary key, log_email nvarchar(200), log_type nvarchar(10), log_content ntext, add_date datetime);
