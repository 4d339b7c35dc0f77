-- data\CSpider.db (CSDBSQLiteHelper): paid listings found on search pages.
create table if not exists Information(se_id int primary key, key_name nvarchar(200), se_type nvarchar(50), info_title nvarchar(500),
    info_content ntext, position nvarchar(50), web_url nvarchar(500), phone_result nvarchar(500), company_name nvarchar(200),
    company_phone nvarchar(200), company_email nvarchar(200), contact_us nvarchar(500));
