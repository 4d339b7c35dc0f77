-- data\Keywords.db (KADBSQLiteHelper): related keywords.
create table if not exists RelationKeywords(key_id int primary key, key_name nvarchar(200), is_catch int default 0);
