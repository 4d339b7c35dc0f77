-- data\proxy.db (ProxyDBSQLiteHelper): proxy addresses.
create table if not exists ProxyIP(proxy_id int primary key, proxy_ip nvarchar(50), proxy_port int, is_post int default 0);
