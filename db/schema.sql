-- 来电精灵的数据库结构，可重复执行
create table if not exists ErpCallWizard (
    ID serial primary key,
    Callw_Telephone varchar(20),
    Callw_DateTime timestamp,
    Callw_Status varchar(20),
    Callw_Remark varchar(200),
    Callw_SoundRecording varchar(260),
    Callw_UpdateDatetime timestamp
);
create table if not exists ErpUser (ID serial primary key, User_Name varchar(50), User_Telephone varchar(20));
create table if not exists ErpCustomer (ID serial primary key, Cus_Name varchar(50), Cus_Telephone varchar(20));
create table if not exists CustomerGroup (ID serial primary key, Group_Name varchar(50));
create table if not exists CustomerGroupMembers (
    ID serial primary key,
    Group_ID int references CustomerGroup(ID),
    Cus_ID int references ErpCustomer(ID)
);
-- 每个客户及其分组，未分组的客户也在内
create or replace view View_CustomerGroupAndCustomerGroupMembersAndErpCustomer as
    select c.ID, c.Cus_Name, c.Cus_Telephone, g.ID as Group_ID, g.Group_Name
    from ErpCustomer c
    left join CustomerGroupMembers m on m.Cus_ID = c.ID
    left join CustomerGroup g on g.ID = m.Group_ID;
create table if not exists ErpOrder (
    ID serial primary key,
    Cus_ID int references ErpCustomer(ID),
    Order_No varchar(30),
    Order_DateTime timestamp,
    Order_Amount numeric(12, 2)
);
create table if not exists SMSTemplates (ID serial primary key, SMST_Type varchar(20) unique, SMST_Content varchar(500));
insert into SMSTemplates (SMST_Type, SMST_Content) values ('挂机', '感谢您的来电，我们将竭诚为您服务！')
    on conflict (SMST_Type) do nothing;
create table if not exists ErpSMS (ID serial primary key, SMS_Telephone varchar(20), SMS_Content varchar(500), SMS_DateTime timestamp);
