-- 演示数据，以及后台替身 (stubs/BackOffice) 自己的数据表。
-- stubs/start.sh 在 ClientTaobaoApi/sql/schema.sql 之后载入本文件。
SET NAMES utf8mb4;

DROP TABLE IF EXISTS BoUser, BoToken, BoSessionCode, BoZxReg, BoShop, GoodsSpec, GoodsPic, WxClass, StoreItem;

-- 后台用户
CREATE TABLE BoUser (
  userid INT PRIMARY KEY,
  username VARCHAR(50) NOT NULL UNIQUE,
  password VARCHAR(50) NOT NULL,
  truename VARCHAR(50) NOT NULL,
  userLevel INT NOT NULL,
  puhuoNum INT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

-- 网页登录用的 token 与跳转用的 code
CREATE TABLE BoToken (token VARCHAR(64) PRIMARY KEY, userid INT NOT NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE BoSessionCode (code VARCHAR(64) PRIMARY KEY, userid INT NOT NULL, url VARCHAR(500) NOT NULL) DEFAULT CHARSET=utf8mb4;

-- 装修服务已注册的旺旺
CREATE TABLE BoZxReg (nick VARCHAR(100) PRIMARY KEY, userid INT NOT NULL) DEFAULT CHARSET=utf8mb4;

-- 登录服务替身认识的店铺：平台、旺旺、access token
CREATE TABLE BoShop (
  platform VARCHAR(16) NOT NULL,
  nick VARCHAR(100) NOT NULL,
  access_token VARCHAR(200) NOT NULL PRIMARY KEY
) DEFAULT CHARSET=utf8mb4;

-- 商品规格：每个规格值一行
CREATE TABLE GoodsSpec (
  id INT AUTO_INCREMENT PRIMARY KEY,
  goods_guid CHAR(36) NOT NULL,
  name VARCHAR(50) NOT NULL,
  value VARCHAR(50) NOT NULL
) DEFAULT CHARSET=utf8mb4;

-- 商品图片：stubs/BackOffice/img/ 下的文件名
CREATE TABLE GoodsPic (
  id INT AUTO_INCREMENT PRIMARY KEY,
  goods_guid CHAR(36) NOT NULL,
  file VARCHAR(100) NOT NULL
) DEFAULT CHARSET=utf8mb4;

-- 微店分类，parentid 0 为一级分类
CREATE TABLE WxClass (
  itemid INT PRIMARY KEY,
  itemname VARCHAR(50) NOT NULL,
  parentid INT NOT NULL
) DEFAULT CHARSET=utf8mb4;

-- 各店铺收到的商品：store 为 etyun、wx、pinduoduo，form 为收到的全部表单字段(JSON)
CREATE TABLE StoreItem (
  id INT AUTO_INCREMENT PRIMARY KEY,
  store VARCHAR(16) NOT NULL,
  owner VARCHAR(100) NOT NULL,
  proid VARCHAR(64) NOT NULL,
  title VARCHAR(200) NOT NULL,
  catid VARCHAR(50) NOT NULL,
  form MEDIUMTEXT NOT NULL,
  addTime DATETIME NOT NULL
) DEFAULT CHARSET=utf8mb4;

INSERT INTO BoUser(userid, username, password, truename, userLevel) VALUES
  (1, 'demo', 'demo123', '张三', 1),
  (2, 'lisi', 'lisi123', '李四', 0);

INSERT INTO BoShop(platform, nick, access_token) VALUES
  ('taobao', '张三的淘宝小店', 'tb-token-demo'),
  ('pinduoduo', '张三的拼多多小店', 'pdd-token-demo');

INSERT INTO GoodsCategory(cid, name) VALUES ('1001', '女装'), ('1002', '男装');

INSERT INTO Goods(guid, userid, cid, supplier, name, price, mktprice, store, intro) VALUES
  ('6f1c2d3e-0001-4a00-8000-000000000001', 1, '1001', '88', '碎花连衣裙', 99.00, 129.00, 50, '<p>夏季新款<img src="http://localhost/img/dress.png"></p>'),
  ('6f1c2d3e-0002-4a00-8000-000000000002', 1, '1001', '88', '针织开衫', 79.00, 109.00, 30, '<p>春秋百搭</p>'),
  ('6f1c2d3e-0003-4a00-8000-000000000003', 1, '1002', '66', '男士衬衫', 69.00, 89.00, 20, '<p>纯棉</p>');

INSERT INTO GoodsSpec(goods_guid, name, value) VALUES
  ('6f1c2d3e-0001-4a00-8000-000000000001', '颜色', '红色'),
  ('6f1c2d3e-0001-4a00-8000-000000000001', '颜色', '蓝色'),
  ('6f1c2d3e-0001-4a00-8000-000000000001', '尺码', 'M'),
  ('6f1c2d3e-0002-4a00-8000-000000000002', '颜色', '米白'),
  ('6f1c2d3e-0003-4a00-8000-000000000003', '尺码', 'L'),
  ('6f1c2d3e-0003-4a00-8000-000000000003', '尺码', 'XL');

INSERT INTO GoodsPic(goods_guid, file) VALUES
  ('6f1c2d3e-0001-4a00-8000-000000000001', 'dress.png'),
  ('6f1c2d3e-0001-4a00-8000-000000000001', 'dress2.png'),
  ('6f1c2d3e-0002-4a00-8000-000000000002', 'cardigan.png'),
  ('6f1c2d3e-0003-4a00-8000-000000000003', 'shirt.png');

INSERT INTO WxClass(itemid, itemname, parentid) VALUES
  (12, '服装', 0), (121, '女装', 12), (122, '男装', 12), (13, '鞋包', 0);
