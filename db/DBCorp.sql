-- DBCorp: the enterprises.
create table v_web_yxcbs (id integer primary key, qymc varchar(200), qyxz varchar(50), qyfl varchar(50), frxm varchar(50), qyxxdz varchar(200), cz varchar(50), lxr varchar(50), lxdh varchar(50));
