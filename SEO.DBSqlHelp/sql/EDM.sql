-- SQL Server database "EDM" (EDMDBHelper.ConnectionEDM, DBHelper.ConnectionDalvaRa):
-- the tables and columns that SEO.DAL reads and writes.
create table EDMUsers(
    user_id int identity(1,1) primary key,
    user_name nvarchar(100),
    user_password nvarchar(100),
    start_date nvarchar(50),
    day_num int default 0)
GO
create table EDMMailGroup(
    group_id int identity(1,1) primary key,
    group_name nvarchar(200),
    group_num int default 0,
    user_id int,
    post_status int default 0,
    add_date datetime default getdate())
GO
create table EDMMails(
    mail_id int identity(1,1) primary key,
    mail_email nvarchar(200),
    mail_username nvarchar(100),
    mail_telphone nvarchar(100),
    mail_address nvarchar(200),
    mail_fax nvarchar(100),
    mail_website nvarchar(200),
    user_id int,
    group_id int,
    post_status int default 0)
GO
create table EDMMailContent(
    content_id int identity(1,1) primary key,
    mail_title nvarchar(200),
    mail_content ntext,
    mail_attachment nvarchar(500),
    user_id int,
    mail_status int default 0,
    post_status int default 0)
GO
create table EDMSmtp(
    smtp_id int identity(1,1) primary key,
    email_address nvarchar(200),
    smtp_server nvarchar(200),
    email_username nvarchar(200),
    email_password nvarchar(200),
    smtp_credential nvarchar(200),
    is_ssl int default 0,
    is_ok int default 0,
    user_id int,
    send_status int default 0)
GO
create table EDMMailHistory(
    history_id int primary key,
    success_num int default 0,
    fail_num int default 0,
    invalid_num int default 0,
    add_date nvarchar(50),
    user_id int)
GO
create table EDMMailReport(
    report_id int identity(1,1) primary key,
    md5_id nvarchar(50),
    user_id int,
    client_ip nvarchar(50),
    client_url nvarchar(500),
    ip_address nvarchar(200),
    visit_type nvarchar(10),
    visit_time datetime,
    visit_time_milli int default 0,
    send_time nvarchar(50),
    user_email nvarchar(200),
    content_id int,
    smtp_id int,
    update_readtime nvarchar(50),
    update_readtime_milli int default 0)
GO
create table EDMUnsubscribes(
    unsub_id int identity(1,1) primary key,
    email_address nvarchar(200),
    user_id int,
    post_time nvarchar(50),
    read_time nvarchar(50),
    unsub_time datetime default getdate(),
    content_id int,
    smtp_id int,
    client_ip nvarchar(50),
    client_url nvarchar(500))
GO
create table Articles(
    article_id int identity(1,1) primary key,
    article_title nvarchar(200),
    article_author nvarchar(100),
    article_type nvarchar(100),
    article_content ntext,
    post_status int default 0,
    click_num int default 0,
    add_date datetime default getdate())
GO
