-- ZB: the approval notices.
create table 审批公示表 (编号 integer primary key, 项目名称 varchar(200), 申请单位 varchar(200), 审批事项 varchar(100), 审批结果 varchar(50), 公示日期 datetime);
