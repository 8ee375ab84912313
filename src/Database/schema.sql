-- Schema of the back end for MariaDB: tables named and cased as the entity classes
-- (DORDEBEX_Entity.DomainModels), the two views, the task number sequence dbo.GetTaskNo and the
-- InterfaceInfo rows that MESAPIInvoke.UpdateInterfaceInfo updates. Safe to load again.

CREATE TABLE IF NOT EXISTS base_routing_table (
  route_id CHAR(36) NOT NULL PRIMARY KEY,
  route_began VARCHAR(100), route_end VARCHAR(100), route_area VARCHAR(100),
  route_creator VARCHAR(100), route_createtime DATETIME(6));

CREATE TABLE IF NOT EXISTS base_ware_location (
  id CHAR(36) NOT NULL PRIMARY KEY,
  upper_code VARCHAR(100), down_code VARCHAR(100), area VARCHAR(100), equipment_type VARCHAR(100),
  name VARCHAR(100), logic_layer INT NOT NULL DEFAULT 0, logic_col INT NOT NULL DEFAULT 0,
  logic_row INT NOT NULL DEFAULT 0, location_state VARCHAR(50), status INT NOT NULL DEFAULT 0);

CREATE TABLE IF NOT EXISTS bill_group_stock (
  stock_id CHAR(36) NOT NULL PRIMARY KEY,
  location_id CHAR(36), BarCode VARCHAR(100));

CREATE TABLE IF NOT EXISTS bill_pda_groupdisk (
  group_id CHAR(36) NOT NULL PRIMARY KEY,
  Devid VARCHAR(100), MaterialType VARCHAR(100), BarCode VARCHAR(100), MaterialStatus VARCHAR(50),
  ishandle INT NOT NULL DEFAULT 0, group_creator VARCHAR(100), group_createtime DATETIME(6),
  Remark1 VARCHAR(255), Remark2 VARCHAR(255), Remark3 VARCHAR(255));

CREATE TABLE IF NOT EXISTS dt_agvtask (
  agv_id CHAR(36) NOT NULL PRIMARY KEY,
  agv_materbarcode VARCHAR(100), agv_barcode VARCHAR(100), agv_code VARCHAR(100), agv_createtime DATETIME(6),
  agv_fromaddress VARCHAR(100), agv_grade INT, agv_materielid VARCHAR(100), agv_qty INT,
  agv_realesstime DATETIME(6), agv_tasknum VARCHAR(100), agv_tasktype VARCHAR(100),
  agv_toaddress VARCHAR(100), agv_userid VARCHAR(100), agv_worktype VARCHAR(100));

CREATE TABLE IF NOT EXISTS dt_agvtask_hty (
  hty_pkid CHAR(36) NOT NULL PRIMARY KEY,
  agv_id CHAR(36) NOT NULL,
  agv_materbarcode VARCHAR(100), agv_barcode VARCHAR(100), agv_code VARCHAR(100), agv_createtime DATETIME(6),
  agv_fromaddress VARCHAR(100), agv_grade INT, agv_materielid VARCHAR(100), agv_qty INT,
  agv_realesstime DATETIME(6), agv_tasknum VARCHAR(100), agv_tasktype VARCHAR(100),
  agv_toaddress VARCHAR(100), agv_userid VARCHAR(100), agv_worktype VARCHAR(100),
  agv_completedate DATETIME(6), agv_compeletor VARCHAR(100), agv_finishedtime DATETIME(6),
  agv_operatetype VARCHAR(100), agv_taskstate VARCHAR(100));

CREATE TABLE IF NOT EXISTS dt_trackloginfo (
  tracklog_id CHAR(36) NOT NULL PRIMARY KEY,
  tracklog_name VARCHAR(255), tracklog_content LONGTEXT, tracklog_createtime DATETIME(6),
  tracklog_type VARCHAR(50), tracklog_code VARCHAR(50), tracklog_des VARCHAR(255),
  tracklog_message TEXT, tracklog_operator VARCHAR(100));

CREATE TABLE IF NOT EXISTS InterfaceInfo (
  id CHAR(36) NOT NULL PRIMARY KEY,
  InterfaceName VARCHAR(100) NOT NULL UNIQUE, TaskID VARCHAR(100), DeviceID VARCHAR(100),
  Code INT, Message TEXT, updatetime DATETIME(6));

CREATE TABLE IF NOT EXISTS dt_dispatchmanagement (
  id CHAR(36) NOT NULL PRIMARY KEY,
  AssemblyName VARCHAR(255), BeginTime DATETIME(6), ClassName VARCHAR(255), Cron VARCHAR(100),
  CycleRuntiems INT, EndTime DATETIME(6), IntervalSecond INT, JobGroup VARCHAR(100),
  JobName VARCHAR(100), Remark VARCHAR(255), TriggerType INT);

CREATE TABLE IF NOT EXISTS dt_plcinfohead (
  id CHAR(36) NOT NULL PRIMARY KEY,
  plcinfo_name VARCHAR(100));

CREATE TABLE IF NOT EXISTS Sys_Dictionary (
  Dic_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DicNo VARCHAR(100));

CREATE TABLE IF NOT EXISTS Sys_DictionaryList (
  DicList_ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Dic_ID INT, DicValue VARCHAR(255), DicName VARCHAR(255), OrderNo INT);

CREATE TABLE IF NOT EXISTS Sys_User (
  User_Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UserName VARCHAR(100) NOT NULL UNIQUE, UserPwd CHAR(64), Token VARCHAR(100));

CREATE TABLE IF NOT EXISTS JROutBind (id CHAR(36) NOT NULL PRIMARY KEY);
CREATE TABLE IF NOT EXISTS equipment (id CHAR(36) NOT NULL PRIMARY KEY);
CREATE TABLE IF NOT EXISTS dt_equipmentinfo (id CHAR(36) NOT NULL PRIMARY KEY);
CREATE TABLE IF NOT EXISTS dt_stationmanager (id CHAR(36) NOT NULL PRIMARY KEY);
CREATE TABLE IF NOT EXISTS dt_task_number (id CHAR(36) NOT NULL PRIMARY KEY);
CREATE TABLE IF NOT EXISTS dt_plcinfodetail (id CHAR(36) NOT NULL PRIMARY KEY);
CREATE TABLE IF NOT EXISTS Sys_Log (id CHAR(36) NOT NULL PRIMARY KEY);

CREATE OR REPLACE VIEW VV_StockLocation AS
  SELECT s.stock_id, s.BarCode, l.upper_code
  FROM bill_group_stock s LEFT JOIN base_ware_location l ON l.id = s.location_id;

CREATE OR REPLACE VIEW VV_Dispatch AS
  SELECT id, AssemblyName, BeginTime, ClassName, Cron, CycleRuntiems, EndTime, IntervalSecond,
         JobGroup, JobName, Remark, TriggerType
  FROM dt_dispatchmanagement;

CREATE DATABASE IF NOT EXISTS dbo;
CREATE SEQUENCE IF NOT EXISTS dbo.GetTaskNo START WITH 1 INCREMENT BY 1;

INSERT IGNORE INTO InterfaceInfo (id, InterfaceName) VALUES
  (UUID(), 'EquipFeeding'), (UUID(), 'EquipUnloading'), (UUID(), 'InStockMaterBind'),
  (UUID(), 'OutNeedStosk'), (UUID(), 'OutStockMaterMove'), (UUID(), 'BakingFeedingBinding');
