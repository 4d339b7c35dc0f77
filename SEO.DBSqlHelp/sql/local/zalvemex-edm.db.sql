-- data\zalvemex-edm.db (EDMDBHelper.strEDMEMailsConn): the local send list and its groups.
-- Smtps and EmailContent are made by EDMSQLITESmtp and EDMSQLITEContent when missing.
create table if not exists Emails(mail_id int primary key, mail_email nvarchar(200), user_id int, group_id int, post_status int default 0);
create table if not exists EmailGroup(group_id int primary key, group_name nvarchar(200), user_id int, add_date nvarchar(50));
