-- oaDB: the office system's proposals of deputies and their attachments.
create table v_web_rdzx (contentID integer primary key, XH varchar(20), LB varchar(50), BH varchar(50), DB varchar(50), JYSY varchar(500), RQ datetime);
create table v_web_rdzx_text (contentID integer primary key, XH varchar(20), LB varchar(50), BH varchar(50), DB varchar(50), DW varchar(200), LXDH varchar(50),
	JYSY varchar(500), CBR varchar(50), CLJG text, WCQK text, BZ varchar(500), RQ datetime);
create table v_tdzx_DownLoad (AttID varchar(100) primary key, contentid int, AttFileName varchar(200));
