-- DBxmjj: the project database: permits, supervision, acceptance, greening, bid openings and drawing review.
create table v_web_Sgxk (id integer primary key, ProName varchar(200), Address varchar(200), gcsgxkzh varchar(50), Region varchar(50), InvestType varchar(50), gclb varchar(50), tzlx varchar(50),
	gcqk varchar(500), Start datetime, EndDT datetime, Sgdw varchar(200), Jsdw varchar(200), Lhsj_Zdmj varchar(50), rq datetime);
create table v_web_Zljd (id integer primary key, ProName varchar(200), Address varchar(200), gcsgxkzh varchar(50), Region varchar(50), InvestType varchar(50), gclb varchar(50), tzlx varchar(50),
	gcqk varchar(500), Start datetime, Sgdw varchar(200), Jsdw varchar(200), rq datetime);
create table v_web_Jgys (id integer primary key, ProName varchar(200), Gcdz varchar(200), Sgdw varchar(200), Ssdq varchar(50), ldlb varchar(50), Yslx varchar(50), Lhkgrq datetime, Lhjgrq datetime,
	Jsdw varchar(200), Chldmj varchar(50), Sjldmj varchar(50), Yszdmj varchar(50), Ysldl varchar(50), rq datetime);
create table v_web_Yhgl (id integer primary key, ProName varchar(200), Zj varchar(50), Mj varchar(50), Kssj datetime, Jssj datetime, Yhdw varchar(200), Frdb varchar(50), Fzr varchar(50), Xcfzr varchar(50), rq datetime);
create table v_jrkb (id integer primary key, kbType varchar(10), bdbm varchar(50), xmmc varchar(200), jsdw varchar(200), kbrq datetime, kbsj varchar(20), kbs varchar(50));
create table v_tsyj_all (图审编号 varchar(50) primary key, 项目名称 varchar(200), 建设单位 varchar(200), 审查意见 varchar(500));
create table v_Fsyj_all (图审编号 varchar(50) primary key, 项目名称 varchar(200), 建设单位 varchar(200), 审查意见 varchar(500));
create table v_hgz_all (图审编号 varchar(50) primary key, 项目名称 varchar(200), 合格证号 varchar(50), 发证日期 datetime);
create table v_browser (图审编号 varchar(50) primary key, 项目名称 varchar(200), 建设单位 varchar(200));
