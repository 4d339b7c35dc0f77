-- data\emails.db (ESDBHelper): e-mail search keywords and the addresses found.
create table if not exists Keywords(key_id int primary key, key_name nvarchar(200), catch_status int default 0);
create table if not exists Emails(email_id int primary key, email_address nvarchar(200), keywords nvarchar(200),
    catch_time nvarchar(50), email_source nvarchar(500), web_name nvarchar(200));
