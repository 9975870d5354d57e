-- DB: the portal's content, users and rights, and the award views read as bl_jg..v_x.
create table UserInfo (loginId integer primary key, loginName varchar(50) unique not null, password varchar(50));
create table UserRoles (loginId int not null, RoleId int not null);
create table info_roleRights (RoleId int not null, InfoType varchar(50) not null, right_view int default 0, right_edit int default 0, right_verify int default 0);
create table d_infotype (infotype varchar(50) primary key, typename varchar(100));
create table d_levelcode (levelcodeid integer primary key, infoType varchar(50), levelcode varchar(50));
create table template (templateid integer primary key, templatename varchar(100), templatecontent text);
create table Contents (ContentID integer primary key autoincrement, infotype varchar(50), info_typecode varchar(200), info_typename varchar(200),
	info_biaoti varchar(200), info_neirong text, info_from varchar(100), info_zuozhe varchar(50), info_index int, info_level varchar(50),
	info_fabushijian datetime, info_jiezhishijian datetime, info_updatetime datetime, info_status int default 0, info_click int default 0,
	info_editor varchar(50), info_Admin varchar(50), info_VerifyTime varchar(30), info_img varchar(500));
create table ReMsg (id integer primary key, contentid int, ReName varchar(50), RePhone varchar(50), ReDate datetime, ReMsg text);
create table Questions (QuestionID integer primary key, Questions varchar(500), Answer text);
create table Hyyy (id integer primary key,
	Sfbzhj varchar(1), Xm varchar(50), Sfzh varchar(20), Csrq datetime, Czdz varchar(200), Hyzk varchar(10), Lxdh varchar(50), Sf varchar(50), Dq varchar(50), Pcs varchar(50),
	Sfbzhj2 varchar(1), Xm2 varchar(50), Sfzh2 varchar(20), Csrq2 datetime, Czdz2 varchar(200), Hyzk2 varchar(10), Lxdh2 varchar(50), Sf2 varchar(50), Dq2 varchar(50), Pcs2 varchar(50));
create table v_jrkb (id integer primary key, info_biaoti varchar(200), info_neirong text);
create table v_YjWsgs_list (id integer primary key, xmmc varchar(200), xmtype varchar(50), jsdw varchar(200), jxlx varchar(50), jxmc varchar(50), sbqy varchar(200), shrq datetime, webjzmj varchar(50), webzj varchar(50), gstype varchar(50), gsrq datetime);
create table v_QcyjWsgs_list (id integer primary key, xmmc varchar(200), sbqy varchar(200), jxdj varchar(50), jxmc varchar(50), jxlx varchar(50), shrq datetime, gsrq datetime);
create table v_lsyj_list (id integer primary key, xmmc varchar(200), jsdw varchar(200), jxlx varchar(50), jxmc varchar(50), sbdw varchar(200), shrq datetime, jzmj varchar(50), zj varchar(50), gstype varchar(50), gsrq datetime);
create table v_lsyj_list_bd (id integer primary key, xmmc varchar(200), jsdw varchar(200), jxlx varchar(50), jxmc varchar(50), sbdw varchar(200), shrq datetime, jzmj varchar(50), zj varchar(50), gstype varchar(50), gsrq datetime);
create table v_web_YJALL (id integer primary key, xmmc varchar(200), shrq datetime, [type] varchar(10), jxmc varchar(50), gsrq datetime);
create table v_web_YJALL_bd (id integer primary key, xmmc varchar(200), shrq datetime, [type] varchar(10), jxmc varchar(50), gsrq datetime);

-- A new install: the information types, the guest account (public visitors) with the view right
-- on the public types, and the admin account with every right on every type.
insert into d_infotype values ('DEPT_BGS', '办公室');
insert into d_infotype values ('DEPT_JGK', '监管科');
insert into d_infotype values ('XWDT', '新闻动态');
insert into d_infotype values ('SLGG', '受理公告');
insert into d_infotype values ('JRKB', '今日开标');
insert into d_infotype values ('dyzj_ZHXX', '党员之家综合信息');
insert into UserInfo (loginId, loginName, password) values (1, 'guest', null);
insert into UserInfo (loginId, loginName, password) values (2, 'admin', 'admin');
insert into UserRoles values (1, 1);
insert into UserRoles values (2, 2);
insert into info_roleRights (RoleId, InfoType, right_view) select 1, infotype, 1 from d_infotype where infotype not like 'DEPT%';
insert into info_roleRights (RoleId, InfoType, right_view, right_edit, right_verify) select 2, infotype, 1, 1, 1 from d_infotype;
