-- Sample POS database for the start command; its devices match the POS server stand-in's
-- PosServerData.json.
insert into t_bd_branch_info values ('00101', '总店'), ('00102', '东门分店');
insert into t_ipad_register_info values ('MP-0001', '微POS 1号', 'Android-MobilePOS'), ('MP-0002', '微POS 2号', 'Android-MobilePOS'),
    ('MP-0009', '未登记的微POS', 'Android-MobilePOS'), ('SP-0001', '触屏收银 1号', 'Android-StorePOS'), ('PDA-0001', '店e宝 1号', 'Android-SIXUNPDA-DEV');
insert into t_ipad_pos_info (iPadUid, branchNo, posId, orderFlag, memo) values ('MP-0001', '00101', '1001', '0', ''),
    ('SP-0001', '00102', '2001', '0', ''), ('PDA-0001', '00101', '1002', '0', '');
insert into t_sys_pos_status values ('1001', '00101', ''), ('1002', '00101', ''), ('2001', '00102', '');
insert into t_sys_operator values ('0001', '张三', '00101'), ('0002', '李四', '00102');
insert into t_sys_system (sys_var_id, sys_var_name, sys_var_value) values ('wpos_devicechkcode', '设备验证码', '8888'),
    ('PosPrintServerIP', '打印服务地址', '127.0.0.1'), ('PosPrintServerPort', '打印服务端口', '18001');
insert into t_bd_item_cls values ('LB', '商品类别', ''), ('01', '食品', 'LB'), ('0101', '饮料', '01'), ('0102', '零食', '01'), ('02', '日用品', 'LB');
insert into t_bd_supcust_info values ('S001', '华润饮品', 'S'), ('S002', '达利食品', 'S'), ('C001', '会员客户', 'C');
insert into t_bd_base_code values ('PP', 'B01', '可口可乐'), ('PP', 'B02', '康师傅'), ('PP', 'B03', '舒肤佳');
insert into t_bd_item_brand values ('B01', 'B01', '可口可乐'), ('B02', 'B02', '康师傅'), ('B03', 'B03', '舒肤佳');
insert into t_bd_item_info values
    ('6901001', '1001', '可口可乐 330ml', 3.0, 2.8, '罐', '330ml', 'KKKL', 'B01', '0101', 'S001'),
    ('6901002', '1002', '雪碧 330ml', 3.0, 2.8, '罐', '330ml', 'XB', 'B01', '0101', 'S001'),
    ('6901003', '1003', '芬达 500ml', 4.0, 3.6, '瓶', '500ml', 'FD', 'B01', '0101', 'S001'),
    ('6902001', '2001', '康师傅冰红茶', 3.5, 3.2, '瓶', '500ml', 'BHC', 'B02', '0101', 'S002'),
    ('6902002', '2002', '康师傅绿茶', 3.5, 3.2, '瓶', '500ml', 'LC', 'B02', '0101', 'S002'),
    ('6902003', '2003', '康师傅红烧牛肉面', 4.5, 4.2, '袋', '105g', 'HSNRM', 'B02', '0102', 'S002'),
    ('6902004', '2004', '达利园蛋黄派', 12.0, 11.0, '盒', '300g', 'DHP', '', '0102', 'S002'),
    ('6902005', '2005', '好吃点饼干', 6.0, 5.5, '包', '200g', 'HCD', '', '0102', 'S002'),
    ('6903001', '3001', '舒肤佳香皂', 5.0, 4.5, '块', '115g', 'SFJ', 'B03', '02', 'S001'),
    ('6903002', '3002', '舒肤佳沐浴露', 29.0, 26.0, '瓶', '720ml', 'MYL', 'B03', '02', 'S001'),
    ('6903003', '3003', '牙刷', 8.0, 7.0, '支', '', 'YS', '', '02', 'S001'),
    ('6903004', '3004', '纸巾', 2.0, 1.8, '包', '10抽', 'ZJ', '', '02', 'S001');
insert into t_ipad_pos_plukey values ('00102', '2001', '6901001', '', 1), ('00102', '2001', '6902001', '', 2);
