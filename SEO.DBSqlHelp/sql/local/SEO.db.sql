-- data\SEO.db (DBSQLiteHelper): keywords and their ranks.
create table if not exists Keywords(key_id int primary key, key_name nvarchar(200));
create table if not exists KeywordsRank(rank_id int primary key, key_name nvarchar(200), rank_num int, web_url nvarchar(500),
    se_type nvarchar(50), cached_date nvarchar(50), industry_id int, google_pr int, alexa_rank int, baidu_result int,
    google_result int, yahoo_result int, soso_result int, youdao_result int, domain_keyword bit, domain_regtime nvarchar(50),
    baidu_links int, server_ip nvarchar(50));
create table if not exists KeywordsDay(day_id int primary key, key_name nvarchar(200), web_url nvarchar(500), cached_date nvarchar(50));
create table if not exists KeywordsDayRank(rank_id int primary key, rank_num int, day_id int);
