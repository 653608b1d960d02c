-- Tables of the POS database that the admin program reads and writes, with the columns its
-- queries name (SQLite, for the SQL Server stand-in).
create table t_sys_system (sys_var_id text, sys_var_name text, sys_var_value text, branch_no text);
create table t_ipad_pos_setting (sys_var_id text, sys_var_name text, sys_var_value text, branch_no text);
create table t_ipad_register_info (iPadUid text primary key, iPadName text, devType text);
create table t_ipad_pos_info (iPadUid text, branchNo text, posId text, lasttime text, orderFlag text, memo text);
create table t_sys_pos_status (posId text, branch_no text, hostip text);
create table t_sys_operator (oper_id text, oper_name text, branch_no text);
create table t_sys_reg (var_id text, var_value text);
create table t_ipad_pos_plukey (branch_no text, pos_id text, item_no text, memo text, flow_id integer);
create table t_ipad_pos_server_log (ip text, name text, oper_date text);
create table t_bd_branch_info (branch_no text primary key, branch_name text);
create table t_bd_item_cls (item_clsno text primary key, item_clsname text, cls_parent text);
create table t_bd_supcust_info (supcust_no text primary key, sup_name text, supcust_flag text);
create table t_bd_base_code (type_no text, code_id text, code_name text);
create table t_bd_item_brand (item_brand text, item_brandno text, item_brandname text);
create table t_bd_item_info (item_no text primary key, item_subno text, item_name text, sale_price numeric, vip_price numeric,
    unit_no text, item_size text, item_rem text, item_brand text, item_clsno text, main_supcust text);
