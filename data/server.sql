-- Central server schema for MariaDB / MySQL, with a few sample rows. Load it into the database
-- that MySqlHelper.ConnStr names (see README.md).
create table system(ownid int primary key, parentid int, 组织名称 varchar(50), 系统编号 varchar(20));
insert into system values(1, 0, 'Head Office', 'S01'), (2, 1, 'North Branch', 'S01'), (3, 2, 'North Kiosk', 'S01'), (4, 0, 'Other Office', 'S02');

create table 用户数据(姓名 varchar(50), 组织名称 varchar(50), 系统编号 varchar(20));
insert into 用户数据 values('Ann Lee', 'Head Office', 'S01'), ('Bo Chen', 'North Branch', 'S01'), ('Cy Wu', 'North Branch', 'S01'), ('Di Ma', 'Other Office', 'S02');

create table 产品数据(产品品牌 varchar(50), 产品名称 varchar(50), 产品系列 varchar(50), 供应商 varchar(50), 一级类别 varchar(50), 二级类别 varchar(50), 三级类别 varchar(50), 系统编号 varchar(20));
insert into 产品数据 values('CalmeDor', 'BTE X8', 'XF One', 'Main Supplier', 'Hearing aid', 'Behind the ear', 'Eight channels', 'S01'),
  ('CalmeDor', 'RIC X8', 'ZH One', 'Main Supplier', 'Hearing aid', 'Receiver in canal', 'Eight channels', 'S01'),
  ('Other', 'Battery 312', 'Batteries', 'Second Supplier', 'Accessory', 'Battery', 'Zinc air', 'S02');

create table combseries(sName varchar(50), inandout varchar(2));
insert into combseries values('DC 2110', '0'), ('AC 2120', '1');
create table combprice(model varchar(50), type varchar(50), type2 varchar(50), price int);
insert into combprice values('DC 2110', 'Linear', 'BTE', 900), ('DC 2110', 'Linear', 'ITE', 1100), ('DC 2110', 'WDRC', 'BTE', 1500);
create table corrseries(Series varchar(50), Name varchar(50));
insert into corrseries values('XF One', 'Three trimmer BTE');
create table oldtypecode(Type varchar(50));
insert into oldtypecode values('BTE'), ('ITE');
create table typecode(Type varchar(50));
insert into typecode values('BTE X8'), ('RIC X8'), ('CIC X8');

-- The comma-separated ids of node rootId and of every node below it.
delimiter $$
create function getsystemchild(rootId int) returns varchar(4000) reads sql data
begin
  declare ids varchar(4000) default '';
  declare level varchar(4000) default cast(rootId as char);
  while level is not null do
    set ids = concat(ids, ',', level);
    select group_concat(ownid) into level from system where find_in_set(parentid, level) > 0;
  end while;
  return substring(ids, 2);
end$$
delimiter ;
